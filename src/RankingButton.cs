using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds references to an input field and TotalScore and does nothing else.
/// </summary>
public class RankingButton : MonoBehaviour
{
    public GameObject inputField;
    TotalScore totalScore;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
