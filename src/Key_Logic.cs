using UnityEngine;

/// <summary>
/// On any trigger contact, hides the target object and the key itself, with no tag check.
/// </summary>
public class Key_Logic : MonoBehaviour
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

    void OnTriggerEnter2D(Collider2D collision)
    {
            GetObj.SetActive(false);
            gameObject.SetActive(false);
    }
}
