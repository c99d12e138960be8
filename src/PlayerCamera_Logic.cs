/*
 * Zooms an orthographic camera with the mouse wheel between MinSize and MaxSize. It keeps a
 * background centred on the camera and scales it by a linear function of the orthographic size.
 * Start tidies the settings, fits a line through the two Points and sizes the background once.
 * Update moves the background every frame and rescales it when the zoom changes.
 */
using UnityEngine;

public class PlayerCamera_Logic : MonoBehaviour
{
    Camera MainCamera;
    public float MaxSize = 10.0f;
    public float MinSize = 1.0f;
    [SerializeField] float _slope;
    [SerializeField] float _intercept;
    public Vector2[] Points = new Vector2[2];
    public GameObject Background;
    public float MouseWheelSensitivity = 1.0f;


    // Start is called before the first frame update
    void Start()
    {
        // Negative settings are made positive, and the minimum and maximum are swapped if
        // reversed, so the range checks in Update compare the right way round.
        if (this.MaxSize < 0) this.MaxSize *= -1;
        if (this.MinSize < 0) this.MinSize *= -1;
        if (this.MouseWheelSensitivity < 0) this.MouseWheelSensitivity *= -1;
        if (this.MaxSize < this.MinSize)
        {
            float temp = this.MaxSize;
            this.MaxSize = this.MinSize;
            this.MinSize = temp;
        }

        MainCamera = this.GetComponent<Camera>();
        // Fits a line through the two points, which need different x values. For example, (1,1)
        // and (5,3) give slope 0.5 and intercept 0.5, so size 3 scales the background to 2.
        this._slope = (this.Points[1].y - this.Points[0].y) / (this.Points[1].x - this.Points[0].x);
        this._intercept = -1 * (this._slope * this.Points[0].x) + this.Points[0].y;
        ResizeBackgroundImage(this.MainCamera.orthographicSize);
    }

    public void ResizeBackgroundImage(float x)
    {
        float new_size = x * this._slope + this._intercept;
        Vector3 newScale = new Vector3(new_size, new_size, 1);
        this.Background.transform.localScale = newScale;
    }

    // Update is called once per frame
    void Update()
    {
        // Only x and y follow the camera. The background keeps its own z so its depth order stays
        // the same.
        Vector3 transformBG = new Vector3(this.transform.position.x, this.transform.position.y, this.Background.transform.position.z);
        this.Background.transform.position = transformBG;



        // Negated so that scrolling up makes the step negative and shrinks the size, which zooms
        // in.
        float tempMSW = Input.GetAxis("Mouse ScrollWheel") * -1;

        if (tempMSW == 0) return;
        // Bounds are checked before the step is added, so the size can pass a bound by up to one
        // step. For example, size 1.2 with minimum 1 and a step of -0.5 gives 0.7.
        if (tempMSW < 0 && this.MainCamera.orthographicSize > this.MinSize)
        {
            MainCamera.orthographicSize += tempMSW * this.MouseWheelSensitivity;
            this.ResizeBackgroundImage(this.MainCamera.orthographicSize);
        }
        else if (tempMSW > 0 && this.MaxSize > this.MainCamera.orthographicSize)
        {
            MainCamera.orthographicSize += tempMSW * this.MouseWheelSensitivity;
            this.ResizeBackgroundImage(this.MainCamera.orthographicSize);
        }
    }
}
