using UnityEngine;

public class LanceHeadLogic_Down : MonoBehaviour
{
    private GameObject Parent;

    public LanceLogic_Down LanceLogic_Down;

    // Start is called before the first frame update
    void Start()
    {
        Parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
       // Mirrors Pos about y = 2, so a longer lance lowers the head.
       gameObject.transform.position = new Vector2(Parent.transform.position.x,LanceLogic_Down.Pos * -1 + 2);
    }
}
