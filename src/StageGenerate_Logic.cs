/*
 * When any collider enters this trigger, it switches the trigger off and spawns a copy of the
 * first Floor_obj prefab. The copy is placed from CeilingHoll and that prefab's FloorHoll. Because
 * the collider is disabled first, each object spawns at most once.
 */
using UnityEngine;

public class StageGenerate_Logic : MonoBehaviour
{
    public Transform StageObject_Parent;

    public Transform CeilingHoll;
    public Transform FloorHoll;

    private BoxCollider2D BoxCollider2D;

    public GameObject[] Floor_obj;

    // Start is called before the first frame update
    void Start()
    {
        BoxCollider2D = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        BoxCollider2D.enabled = false;
        StageGenerate_Logic StageGenerate_Script = Floor_obj[0].GetComponent<StageGenerate_Logic>();
        // x comes from CeilingHoll. y adds the FloorHoll y read from the prefab asset, not from a
        // spawned copy.
        Vector3 vec3 = new Vector3(CeilingHoll.position.x, CeilingHoll.position.y + StageGenerate_Script.FloorHoll.position.y, 0);
        Instantiate(Floor_obj[0], vec3, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
