/*
 * Cycles a guillotine through rise, pause, drop and pause, stepping per frame rather than by
 * elapsed time. Count is one shared counter that is reset at each phase change, and Check decides
 * which phase follows a pause.
 */
using UnityEngine;

public class Guillotine_Logic : MonoBehaviour
{


    private float CutSpeed = -0.05f;
    
    private float ReturnSpeed = 0.01f;

    public float CutRange = 0.5f;

    private bool Cut;

    private bool Return = true;

    private float Count; 

    private float StayCount = 2f;

    private bool Check = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Return == true)
        {
            transform.Translate(0f, ReturnSpeed, 0f);
            // With CutRange 0.5, this phase lasts 500 frames at 0.01 per frame, lifting the blade
            // 5 units.
            Count += 0.001f;
            if(Count >= CutRange)
            {
                Return = false;
                Count = 0f;
            }
        }
        else if(Cut == true)
        {
            transform.Translate(0f,CutSpeed, 0f);
            // 100 frames at -0.05 descend the same 5 units, so each cycle ends where it started.
            Count += 0.005f;
            if(Count >= CutRange)
            {
                Cut = false;
                Count = 0f;
            }
        }
        else
        {
            Count += 0.005f;

            if(Count >= StayCount)
            {
                if(Check == true)
                {
                    Cut = true;
                    Check = false;
                    Count = 0f;
                }
                else
                {
                    Return = true;
                    Check = true;
                    Count = 0f;
                }
            }
        }
    }
}
