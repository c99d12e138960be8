using UnityEngine;

public class LanceheadLogic_Left : MonoBehaviour
{
    private GameObject Parent;

    public LanceLogic_Left LanceLogic_Left;

    // Start is called before the first frame update
    void Start()
    {
        Parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
       // Mirrors Pos about x = 13.55, so a longer lance moves the head left.
       gameObject.transform.position = new Vector2(LanceLogic_Left.Pos * -1 + 13.55f,Parent.transform.position.y);
    }
}
