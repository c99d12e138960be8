using UnityEngine;

/// <summary>
/// Stacks floor prefabs so each new floor's FloorHole sits on the previous floor's CeilingHole.
/// </summary>
public class FloorGeneraterManager : MonoBehaviour
{
    public Transform FloorObjectParent;

    public GameObject[] Floor;

    private Vector3 NextHolePosition = Vector3.zero;

    private FloorInformation FloorInformation_Script;

    private GameManager_Logic GameManagerLogicScript;

    void Start()
    {
        GenarateFloor(true);
        GenarateFloor(true);
        GenarateFloor(true);
    }

    public void GenarateFloor(bool isSetUp)
    {
        int FloorNum = Random.Range(0, Floor.Length);

        FloorInformation_Script = Floor[FloorNum].GetComponent<FloorInformation>();
        
        // NextHolePosition holds the world point where the next hole must land. Subtract this
        // prefab's FloorHole offset before spawning, then add its CeilingHole offset for the next
        // floor. Both offsets are read from the prefab asset, not the spawned copy.
        NextHolePosition.x -= FloorInformation_Script.FloorHole.position.x;
        NextHolePosition.y -= FloorInformation_Script.FloorHole.position.y;
        Instantiate(Floor[FloorNum], NextHolePosition, Quaternion.identity, FloorObjectParent);
        NextHolePosition.x += FloorInformation_Script.CeilingHole.position.x;
        NextHolePosition.y += FloorInformation_Script.CeilingHole.position.y;

        GameManagerLogicScript = GameObject.Find("GameManager").GetComponent<GameManager_Logic>();

        // The three floors spawned in Start add 0 to the counter. Only floors reached in play add
        // 1.
        if (isSetUp)
        {
            GameManagerLogicScript.IncrementFloorNum(0);
        }else if (!isSetUp)
        {
            GameManagerLogicScript.IncrementFloorNum(1);
        }
    }
}
