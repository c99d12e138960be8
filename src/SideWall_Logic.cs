using UnityEngine;

public class SideWall_Logic : MonoBehaviour
{
    public Transform Player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Follows only the player's y and keeps its own x and z.
        transform.position = new Vector3(transform.position.x, Player.position.y, transform.position.z);
    }
}
