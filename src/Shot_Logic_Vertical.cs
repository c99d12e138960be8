/*
 * Fires a copy of Obj straight up in world space every ShotInterval seconds, but only while the
 * main camera renders it. OnWillRenderObject raises IsRendered during rendering, and the next
 * Update advances the timer and clears the flag, so the timer pauses while the object is
 * off-screen.
 */
using UnityEngine;

public class Shot_Logic_Vertical : MonoBehaviour
{
    [SerializeField]
    private GameObject Obj;

    [SerializeField]
    private float ShootSpeed;

    public float ShotInterval;

    private float Timer;

    private const string MainCameraTag = "MainCamera";
    private bool IsRendered;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (IsRendered)
        {
            //カメラに写った時の処理
            Timer += Time.deltaTime;

            if (Timer > ShotInterval)
            {
                Timer = 0f;
                Shot();
            }

            IsRendered = false;
        }
    }

    void Shot()
    {
        GameObject Bullet;
        Bullet = Instantiate(Obj, transform.position, Quaternion.identity);

        Rigidbody2D Bullet_Rigidbody;
        Bullet_Rigidbody = Bullet.GetComponent<Rigidbody2D>();

        // Unlike the horizontal shooter, this direction ignores the object's rotation.
        Bullet_Rigidbody.AddForce(new Vector2(0, 1)* ShootSpeed);
    }

    private void OnWillRenderObject()
    {
        if (Camera.current.tag == MainCameraTag)
        {
            IsRendered = true;
        }
    }
}
