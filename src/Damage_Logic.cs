using UnityEngine;

public class Damage_Logic : MonoBehaviour
{
    private GameObject Player;
    private Player_Logic Life;

    // Start is called before the first frame update
    void Start()
    {
	    Player = GameObject.Find("Player_Square");
        Life  = Player.GetComponent< Player_Logic>();
    }

    /// <summary>
    /// Each entry into a trigger tagged Damage removes one life, with no lower bound.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Damage"))
        {
            Life.PlayerLife = Life.PlayerLife - 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Respawn()
    {
        if(Life.PlayerLife != 0)
        {
        }
    }
}
