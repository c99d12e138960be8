/*
 * Fires a copy of Obj from this position every ShotInterval seconds, pushing it along this
 * object's local right direction with ShootSpeed.
 */
using UnityEngine;

public class Shot_Logic_Horizon : MonoBehaviour
{
    [SerializeField]
    private GameObject Obj;

    [SerializeField]
    private float ShootSpeed;

    public float ShotInterval;

    private float Timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;

        if(Timer > ShotInterval)
        {
            Timer = 0f;
            Shot();
        }
    }

    void Shot()
    {
        GameObject Bullet;
        Bullet = Instantiate(Obj, transform.position, Quaternion.identity);

        Rigidbody2D Bullet_Rigidbody;
        Bullet_Rigidbody = Bullet.GetComponent<Rigidbody2D>();

        // Obj must carry a Rigidbody2D; the force is applied once, at spawn.
        Bullet_Rigidbody.AddForce(transform.right * ShootSpeed);
    }
}
