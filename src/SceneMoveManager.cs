/*
 * Button handlers that each load one scene by name or quit the application. Each named scene has
 * to be in the build settings for LoadScene to find it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMoveManager : MonoBehaviour
{
    public void goToTitleScene()
    {
        SceneManager.LoadScene("TitleScene");
    }

    public void goToPlayScene()
    {
        SceneManager.LoadScene("PlayScene");
    }

    public void goToResultScene()
    {
        SceneManager.LoadScene("ResultScene");
    }

    public void goToRankingScene()
    {
        SceneManager.LoadScene("RankingScene");
    }

    public void goToStaffCreditScene()
    {
        SceneManager.LoadScene("StaffCreditScene");
    }


    public void quiteGame()
    {
        Application.Quit();
    }
}
