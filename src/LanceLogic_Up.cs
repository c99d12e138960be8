using UnityEngine;

/// <summary>
/// Scales the lance on Y each frame, with Check as the direction: 1 grows, 0 waits, -1 shrinks.
/// </summary>
public class LanceLogic_Up : MonoBehaviour
{
    public float Range = 3f;

    public float Speed = 0.02f;

    public float Pos = 0.5f;

    public float Count;

    public float Check = 1f;

    public float WaitTime = 3f;


    // Start is called before the first frame update
    void Start()
    {
        Pos = gameObject.transform.localScale.y;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = new Vector2(1,Pos);

        Pos += Speed * Check;

        if(Pos > Range)
        {
            Check = -1f;
        }

        // Once Pos falls below zero it holds for WaitTime seconds, then Check becomes 1.
        if(0 > Pos)
        {
            Count += Time.deltaTime;

            if(Count < WaitTime)
            {
                Check = 0f;
            }
            else
            {
                Check = 1f;
                Count = 0;
            }
        }
    }
}
