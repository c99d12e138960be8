/*
 * Every physics step, turns WeightReduction_Object on when the object named Player_Square is
 * within ThresholdValue world units of this object, and off when it is farther.
 */
using UnityEngine;

public class WeightReduction_Logic : MonoBehaviour
{
    private Transform PlayerTransform;

    [SerializeField]
    private GameObject WeightReduction_Object;

    [SerializeField]
    private float ThresholdValue = 30f;

    // Start is called before the first frame update
    void Start()
    {
        PlayerTransform = GameObject.Find("Player_Square").transform;
    }

    private void FixedUpdate()
    {
        // Vector2.Distance ignores z. Example: a distance of exactly 30 keeps the object on, while
        // 30.1 turns it off.
        float distance = Vector2.Distance(PlayerTransform.position, this.transform.position);
        if (distance > ThresholdValue)
        {
            WeightReduction_Object.SetActive(false);
            return;
        }
        else if(distance <= ThresholdValue)
        {
            WeightReduction_Object.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
