/*
 * Flips the player's gravity flag each time an object with Player_Logic enters this trigger, so
 * passing through twice restores the first direction.
 */
using UnityEngine;

public class GravityChanger : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<Player_Logic>() == null) return;

        bool temp_grav = other.gameObject.GetComponent<Player_Logic>().GravityIsUpside;

        other.gameObject.GetComponent<Player_Logic>().GravityIsUpside = !temp_grav;
    }
}
