/*
 * Runs the same cycle on the X scale as LanceLogic_Left; LanceheadLogic_Right reads Pos.
 */
using UnityEngine;

public class LanceLogic_Right : MonoBehaviour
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
        Pos = gameObject.transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = new Vector2(Pos,1);

        // At the default Speed of 0.02, Pos climbs from 0 past Range 3 in about 150 frames; the
        // speed is per frame, not per second.
        Pos += Speed * Check;

        if(Pos > Range)
        {
            // Check stays -1 until Pos drops below zero.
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
