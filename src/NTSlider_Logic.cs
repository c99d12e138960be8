/*
 * A draggable knob that moves along the straight line from StartPosition to EndPosition. Start
 * computes the line's slope a and intercept b, stretches and rotates SliderRail to span the two
 * points, and turns the knob to match. Dragging sets Ratio to the cursor's world x. Update puts
 * the knob at (Ratio, a*Ratio+b) while Ratio lies strictly between the end points' x values, so
 * Ratio is a world x coordinate, not a 0 to 1 fraction.
 */
using UnityEngine;

public class NTSlider_Logic : MonoBehaviour
{
    public Transform StartPosition;
    public Transform EndPosition;

    public float Ratio;

    [SerializeField]
    private float a;    // ゲージの傾き
    [SerializeField]
    private float b;    // ゲージの切片

    public GameObject SliderRail;

    Vector3 vec3 = Vector3.zero;

    // Start is called before the first frame update
    void Start()
    {
        // Example: start (0,0) and end (4,2) give a = 0.5 and b = 0.
        a = (EndPosition.position.y - StartPosition.position.y) / (EndPosition.position.x - StartPosition.position.x);
        b = -1f * (a * StartPosition.position.x) + StartPosition.position.y;

        // For the same points, atan2(2,4) gives about 26.6 degrees.
        float angle = GetAngle(StartPosition.position, EndPosition.position);

        SliderRail.transform.position = new Vector3((StartPosition.position.x + EndPosition.position.x)/2f, (StartPosition.position.y + EndPosition.position.y)/2f, 0);
        // The rail's x scale becomes the distance between the points, and its y and z scale are
        // kept.
        SliderRail.transform.localScale = new Vector3(Vector3.Distance(StartPosition.position, EndPosition.position), SliderRail.transform.localScale.y, SliderRail.transform.localScale.z);
        Vector3 railRotation = new Vector3(SliderRail.transform.eulerAngles.x, SliderRail.transform.eulerAngles.y, angle);
        SliderRail.transform.rotation = Quaternion.Euler(railRotation);

        Vector3 knobRotation = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, angle);
        this.transform.rotation = Quaternion.Euler(knobRotation);

        // The knob's current x is projected onto the line so it starts on the rail.
        Ratio = this.transform.position.x;
        vec3.x = Ratio;
        vec3.y = (a * Ratio) + b;
        vec3.z = 0;
        this.transform.position = vec3;
    }

    private float GetAngle(Vector2 start, Vector2 target)
    {
        var t = target - start;
        float angle = Mathf.Atan2(t.y, t.x) * Mathf.Rad2Deg;
        return angle;
    }

    // Update is called once per frame
    void Update()
    {
        vec3.x = Ratio;
        vec3.y = (a * Ratio) + b;
        vec3.z = 0;

        // The knob only moves when EndPosition.x is greater than StartPosition.x and Ratio lies
        // strictly between them. Otherwise it stays where it was.
        if(Ratio <= StartPosition.position.x || EndPosition.position.x <= Ratio)
        {
            return;
        }

        this.transform.position = vec3;
    }

    Vector3 screenPoint;
    Vector3 offset;

    private void OnMouseDown()
    {
        // screenPoint.z keeps the knob's depth from the camera, so later ScreenToWorldPoint calls
        // map the cursor onto the knob's plane.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);

        // カーソル位置とオブジェクト位置にズレがあるのでそれを修正するため　
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    private void OnMouseDrag()
    {
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition) + offset;

        // Only x of the dragged point is kept, and Update derives y from the line.
        Ratio = worldPosition.x;
    }
}
