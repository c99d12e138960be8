/*
 * Lets a Rigidbody2D climb when an upward raycast of length distance hits LadderLayer. Pressing up
 * over a ladder starts climbing, which turns gravity off and drives vertical speed from the
 * vertical axis. Once the ray misses, climbing ends, gravity goes back to 2 and Top is shown
 * again.
 */
using UnityEngine;
using UnityEngine.LowLevel;

public class Ladder_Logic : MonoBehaviour
{
    private Rigidbody2D Rig;
    private bool IsCliming = false;
    public float distance;
    public LayerMask LadderLayer;
    public float LadderMoveSpeed = 5.0f;
    public GameObject Top;
    private bool ThroughTop = false;

    // Start is called before the first frame update
    void Start()
    {
        Rig = this.GetComponent<Rigidbody2D>();
    }
    void Update()
    {

        float temp_Vertical = 0;
        temp_Vertical = Input.GetAxisRaw("Vertical");

        // The ray is cast upward from this object's position, so a ladder counts only when it is
        // above the object and within distance.
        RaycastHit2D raycastHit = Physics2D.Raycast(this.transform.position, Vector2.up, distance, LadderLayer);

        if (raycastHit.collider != null)
        {
            Debug.Log("Hit1");

            if (temp_Vertical > 0.0f)
            {
                IsCliming = true;

                // Top is hidden whenever up or down is pressed near a ladder.
                Top.SetActive(false);


            }

            if (temp_Vertical < 0.0f)
            {
                Top.SetActive(false);

            }


        }


        else
        {
            IsCliming = false;

            Top.SetActive(true);

        }


        if (IsCliming)
        {
            // With no vertical input while climbing, this sets vertical speed to 0 and gravity is
            // 0, so the body stays in place.
            Rig.velocity = new Vector2(Rig.velocity.x, temp_Vertical * LadderMoveSpeed);
            Rig.gravityScale = 0;
        }
        else
        {
            Rig.gravityScale = 2;
        }


    }
}
