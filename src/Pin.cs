/*
 * When the left mouse button is pressed while the pointer is over this object's collider, moves
 * the object to the fixed point (14.49, 1.50, 0).
 */
using UnityEngine;
using UnityEngine.UI;

public class Pin : MonoBehaviour
{
    Transform test_transform;

    // Start is called before the first frame update
    void Start()
    {
        this.test_transform = this.GetComponent<Transform>();
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.test_transform.transform.position = new Vector3(14.49f, 1.50f, 0);
            Debug.Log("押しました");
        }
    }

}
