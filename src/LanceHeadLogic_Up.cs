using UnityEngine;

public class LanceHeadLogic_Up : MonoBehaviour
{
    private GameObject Parent;

    public LanceLogic_Up LanceLogic_Up;

    // Start is called before the first frame update
    void Start()
    {
        Parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
       // Places the head at Pos - 4.15, tracking the lance scale from LanceLogic_Up.
       gameObject.transform.position = new Vector2(Parent.transform.position.x,LanceLogic_Up.Pos - 4.15f);
    }
}
