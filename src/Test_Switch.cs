using UnityEngine;


/// <summary>
/// Only activates the target, so pushing again has no further effect.
/// </summary>
public class Test_Switch : MonoBehaviour
{
    [SerializeField]
    private GameObject GetObj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Pushed()
    {
        GetObj.SetActive(true);
    }
}
