using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitButton_script : MonoBehaviour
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
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void OnStart()
    {
        Application.Quit();

    }
}
