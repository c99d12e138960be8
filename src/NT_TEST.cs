using UnityEngine;

public class NT_TEST : MonoBehaviour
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
    /// Every entry flips the player's gravity direction, so passing through twice restores it. The
    /// entering object must carry Player_Logic.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Player_Logic PlayerScript =  other.gameObject.GetComponent<Player_Logic>();
        bool isUpside = PlayerScript.GravityIsUpside;
        PlayerScript.GravityIsUpside = !isUpside;
    }
}
