using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton_script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Loads PlayScene, which must be in the build settings.
    /// </summary>
    public void OnStart()
    {
        SceneManager.LoadScene("PlayScene");

    }
}
