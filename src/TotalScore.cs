/*
 * Reads floor and height from GameManager_Logic when the scene starts, shows both and computes the
 * score. registerRanking saves that score under the entered name. Both button handlers call it
 * before loading the ranking or the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TotalScore : MonoBehaviour
{
    public Text Floortext;
    public int FloorNum;
    public Text Heighttext;
    public float Height;
    public Text ScoreText;
    public float Score;
    SaveDataManager_Logic saveDataManager_Logic = new SaveDataManager_Logic();
    public Text textInputField;

    // Start is called before the first frame update
    void Start()
    {
       

        FloorNum = GameManager_Logic.getFloorScore();
        Floortext.text = "Floor : " + FloorNum;
        Height = GameManager_Logic.getHeightScore();
        Heighttext.text = "Height : " + Mathf.Floor(Height * 100.0f) / 100.0f;
        // Height is cut, not rounded, to two decimals before multiplying. For example, floor 4 and
        // height 3.456 give 3.45 and a score of 13.8.
        Score = FloorNum * (Mathf.Floor(Height * 100.0f) / 100.0f);
        ScoreText.text = "Score : " + Score;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void registerRanking()
    {
        // A fixed default name is used when the input text is empty.
        string inputText = "名無し";
        if (textInputField.text != string.Empty)
        {
            inputText = textInputField.text;
        }
        // The ranking stores the score shown on screen.
        saveDataManager_Logic.UpdateRanking(inputText, Score);
    }

    public void RankingButton()
    {
        registerRanking();
        SceneManager.LoadScene("RankingScene");
    }

    public void goToTitle()
    {
        registerRanking();
        SceneManager.LoadScene("TitleScene");
    }
}
