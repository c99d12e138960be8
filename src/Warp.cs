/*
 * A pair of linked triggers that teleports whatever enters one to the other's position.
 * Teleporting clears the destination's moveStatus so the arrival does not send the object straight
 * back. Leaving a trigger sets its own flag true again.
 */
using UnityEngine;

public class Warp : MonoBehaviour
{
    GameObject obj;
    public Warp transObj;
    Vector3 transVec;
    public bool moveStatus;

    // Start is called before the first frame update
    void Start()
    {
        // The destination position is taken once here, so later moves of transObj are not
        // followed.
        transVec = transObj.transform.position;
        moveStatus = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        obj = other.gameObject;
        if (moveStatus == true)
        {
            transObj.moveStatus = false;
            obj.transform.position = transVec;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        moveStatus = true;
    }
}
