using UnityEngine;


/// <summary>
/// Destroys the bullet on any trigger contact except the cannon that fires it.
/// </summary>
public class Delete_Bullet : MonoBehaviour
{
    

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
        if(!collision.CompareTag("Cannon")){
            Destroy(gameObject);
        }
    }
}
