using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart_Logic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Clicked()
    {
        // Reloads the active scene by name, resetting every object in the level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
