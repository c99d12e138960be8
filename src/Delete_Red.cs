using UnityEngine;

/// <summary>
/// Toggles the target object's own active flag each time it is pushed.
/// </summary>
public class Delete_Red : MonoBehaviour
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
        if (GetObj.activeSelf)
        {
            GetObj.SetActive(false);
        }
        else
        {
            GetObj.SetActive(true);
        }
    }
}
