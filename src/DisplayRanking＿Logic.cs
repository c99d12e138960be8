using UnityEngine;

/// <summary>
/// This name uses a full-width underscore, so it is a different class from DisplayRanking_Logic.
/// </summary>
public class DisplayRanking＿Logic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
