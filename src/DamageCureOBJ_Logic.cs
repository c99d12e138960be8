/*
 * Works as a trigger. When a collider tagged "Player" enters it, it changes that object's
 * Player_Logic life by one: down when isDamage is set, up otherwise.
 */
using UnityEngine;

public class DamageCureOBJ_Logic : MonoBehaviour
{
    /// <summary>
    /// Each placed object sets this once in the Inspector, and it picks the direction for every
    /// contact.
    /// </summary>
    [SerializeField]
    private bool isDamage = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            Debug.Log("[DamageCureOBJ_Logic : OnTriggerEnter2D] : 接触した");
            Player_Logic Life = other.GetComponent<Player_Logic>();
            if(isDamage)
            {
                Debug.Log("[DamageCureOBJ_Logic : OnTriggerEnter2D] : ライフを減らす");
                // Only the enter event is handled, so each entry changes life by exactly one, and
                // staying inside does nothing more.
                Life.ChangePlayerLife(-1);
            }else if (!isDamage)
            {
                Debug.Log("[DamageCureOBJ_Logic : OnTriggerEnter2D] : ライフを増やす");
                Life.ChangePlayerLife(1);
            }
        }
    }
}
