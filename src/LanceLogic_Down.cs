/*
 * Grows and shrinks the local Y scale between Range and zero, holding at zero for WaitTime
 * seconds. Pos carries the scale, and LanceHeadLogic_Down reads it to place the head.
 */
using UnityEngine;

public class LanceLogic_Down : MonoBehaviour
{
    public float Range = 3f;

    public float Speed = 0.02f;

    public float Pos = 0.5f;

    private float Count;

    private float Check = 1f;

    public float WaitTime = 3f;


    // Start is called before the first frame update
    void Start()
    {
        Pos = gameObject.transform.localScale.y;
    }

    // Update is called once per frame
    void Update()
    {
        // The scale is applied before Pos steps, so it shows the previous frame's Pos.
        transform.localScale = new Vector2(1,Pos);

        Pos += Speed * Check;

        if(Pos > Range)
        {
            Check = -1f;
        }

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
