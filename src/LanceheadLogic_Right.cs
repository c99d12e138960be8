using UnityEngine;

public class LanceheadLogic_Right : MonoBehaviour
{
    private GameObject Parent;

    public LanceLogic_Right LanceLogic_Right;

    // Start is called before the first frame update
    void Start()
    {
        Parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
       // The head sits at world x = Pos + 6.7, so it follows the lance length, not the parent's x.
       gameObject.transform.position = new Vector2(LanceLogic_Right.Pos + 6.7f,Parent.transform.position.y);
    }
}
