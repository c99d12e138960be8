using UnityEngine;


/// <summary>
/// Moves back and forth by Move per frame, reversing every CounterMax frames.
/// </summary>
public class Transform_Needle : MonoBehaviour
{

    int Counter;

    public int CounterMax;

    public float Move = -0.005f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 temp = new Vector2(0, Move);
        transform.Translate(temp);

        Counter++;
        // Exact equality means a CounterMax of zero or less never reverses the motion.
        if (Counter == CounterMax)
        {
            Counter = 0;
            Move *= -1;
        }
    }
}
