using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditButton_script : MonoBehaviour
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
    /// Loads StaffCreditScene, which must be in the build settings.
    /// </summary>
    public void OnStart()
    {
        SceneManager.LoadScene("StaffCreditScene");

    }
}
