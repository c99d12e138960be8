/*
 * Moves a needle along this object's up axis and stretches a stick between StartPoint and the
 * needle. Check multiplies the step: 1 extends, 0 holds and -1 retracts. Past Range the needle
 * holds for WaitTime1 seconds and then retracts. Below local y 0 it holds for WaitTime2 seconds
 * and then extends.
 */
using UnityEngine;

public class NTLanceTEST : MonoBehaviour
{
    [SerializeField] GameObject Needle;
    [SerializeField] GameObject Stick;
    [SerializeField] GameObject StartPoint;
    [SerializeField] [Header("範囲")] float Range = 3f;
    [SerializeField] [Header("速さ")] float Speed = 0.01f;
    [SerializeField] [Header("伸びきった時の停止時間")] float WaitTime1 = 3f;
    [SerializeField] [Header("縮みきった時の停止時間")] float WaitTime2 = 3f;
    float Check = 1;
    Vector3 _defaultPos = Vector3.zero;
    float Count;
    float NeedleMove;
    // Start is called before the first frame update
    void Start()
    {
        _defaultPos = Needle.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is added once per frame and is not scaled by deltaTime.
        NeedleMove += Speed * Check;
        Needle.transform.position = _defaultPos + (transform.up * NeedleMove);

        Vector3 center = (Needle.transform.position + StartPoint.transform.position) / 2f;
        Stick.transform.position = center;
        float range = Vector2.Distance(Needle.transform.position, StartPoint.transform.position);
        // The stick sits at the midpoint and its y scale is set to the distance, so ends 3 apart
        // give a y scale of 3 centred 1.5 from each end.
        Stick.transform.localScale = new Vector3(Stick.transform.localScale.x, range, Stick.transform.localScale.z);

        if (range > Range)
        {
            // Both ends share Count. It is reset to 0 when a hold ends, so each hold starts from
            // zero.
            Count += Time.deltaTime;
            if (Count < WaitTime1)
            {
                Check = 0;
            }
            else
            {
                Check = -1;
                Count = 0;
            }
        }

        if (0 > Needle.transform.localPosition.y)
        {
            Count += Time.deltaTime;
            if (Count < WaitTime2)
            {
                Check = 0;
            }
            else
            {
                Check = 1;
                Count = 0;
            }

        }

    }
}
