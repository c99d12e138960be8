/*
 * Controls a 2D platform character: running with A and D, jumping with Space, gravity direction,
 * lives and respawning. Each frame, Update first asks GameManager whether the game is paused, over
 * or counting down. If so, it freezes the body and skips everything else. Otherwise it restores a
 * dynamic body, refreshes the hearts, applies input, updates the grounded check and applies the
 * direction in GravityIsUpside, which other objects toggle. Damage triggers cost a life and
 * respawn the player at the last point recorded from a FloorGenerater trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player_Logic : MonoBehaviour
{
    private Rigidbody2D Rig;
    public float JumpPower = 5;
    public float MoveSpeed = 1;
    private bool CanJump = true;
    [SerializeField] ContactFilter2D Filter2d;
    private Animator Anim;
    /// <summary>
    /// The scale set in the editor, taken in Start. Facing and gravity flips build their signs from
    /// it, so repeated flips never compound.
    /// </summary>
    Vector3 DefaultLocalSize = Vector3.zero;
    /// <summary>
    /// Public so triggers can toggle it. Respawn and the coroutine started by FloorGenerater
    /// triggers set it back to false.
    /// </summary>
    public bool GravityIsUpside = false;
    public int PlayerLife = 3;
    /// <summary>
    /// UpdatePlayerLifeImages uses indices 0 to 2 directly, so three images are needed.
    /// </summary>
    [SerializeField] Image[] HeartImage = new Image[3];
    private int MaxPlayerLife = 3;
    GameManager_Logic GameManager_Logic_Script;
    AudioManager_Logic AudioManager;
    SpriteRenderer PlayerRen;
    CapsuleCollider2D Col;
    /// <summary>
    /// Position of the last FloorGenerater trigger. Before one is touched, both coordinates are 0.
    /// </summary>
    float SavaPointX;
    float SavaPointY;
    bool temp_GameStatus;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager = GameObject.Find("AudioManager").GetComponent<AudioManager_Logic>();

        Rig = this.GetComponent<Rigidbody2D>();
        Anim = this.GetComponent<Animator>();
        this.DefaultLocalSize = this.transform.localScale;
        GameManager_Logic_Script = GameObject.Find("GameManager").GetComponent<GameManager_Logic>();

        PlayerRen = this.gameObject.GetComponent<SpriteRenderer>();
        Col = this.gameObject.GetComponent<CapsuleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The player is frozen while any one of the three game states holds.
        this.temp_GameStatus = GameManager_Logic_Script.IsPASUE ||
                               GameManager_Logic_Script.IsGameOver ||
                               GameManager_Logic_Script.IsCountDown;

        if (this.temp_GameStatus)
        {
            this.Rig.velocity = Vector3.zero;
            this.Rig.isKinematic = true;
            this.Rig.bodyType = RigidbodyType2D.Kinematic;
            this.Rig.constraints = RigidbodyConstraints2D.FreezePosition;
            this.Rig.constraints = RigidbodyConstraints2D.FreezeRotation;
            return;
        }
        else
        {
            this.Rig.isKinematic = false;
            this.Rig.bodyType = RigidbodyType2D.Dynamic;
            this.Rig.constraints = RigidbodyConstraints2D.None;
            this.Rig.constraints = RigidbodyConstraints2D.FreezeRotation;
        }


        UpdatePlayerLifeImages();

        if (Input.GetKey(KeyCode.A))
        {
            // A negative x scale mirrors the sprite to face left, and D restores it. A wins when
            // both keys are held.
            this.transform.localScale = new Vector3(this.DefaultLocalSize.x * -1, this.transform.localScale.y, 1);

            Anim.SetBool("isRun", true);
            Rig.velocity = new Vector2(MoveSpeed * -1, Rig.velocity.y);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            this.transform.localScale = new Vector3(this.DefaultLocalSize.x * 1, this.transform.localScale.y, 1);

            Anim.SetBool("isRun", true);
            Rig.velocity = new Vector2(MoveSpeed, Rig.velocity.y);
        }
        else
        {
            Rig.velocity = new Vector2(0, Rig.velocity.y);
            Anim.SetBool("isRun", false);
        }

        // CanJump still holds the previous frame's contact result, because it is refreshed below.
        if (Input.GetKeyDown(KeyCode.Space) && CanJump)
        {
            AudioManager.PlaySE(2, 0.5f);
            // The jump force points away from the current gravity side.
            if (!GravityIsUpside)
                Rig.AddForce(new Vector3(0, JumpPower, 0));
            else if (GravityIsUpside)
                Rig.AddForce(new Vector3(0, JumpPower * -1, 0));
        }

        // Grounded means touching any collider that passes Filter2d. Its normal-angle range is set
        // just below from the gravity direction.
        CanJump = (this.GetComponent<Rigidbody2D>().IsTouching(Filter2d));
        Anim.SetBool("isJump", !CanJump);

        // Flipping the y scale turns the sprite over, and the sign of gravityScale reverses the
        // pull.
        if (!GravityIsUpside)
        {
            this.transform.localScale = new Vector3(this.transform.localScale.x, this.DefaultLocalSize.y * 1, this.transform.localScale.z);
            Rig.gravityScale = 2;
            Filter2d.maxNormalAngle = 80.0f;
            Filter2d.minNormalAngle = 110.0f;
        }
        else if (GravityIsUpside)
        {
            this.transform.localScale = new Vector3(this.transform.localScale.x, this.DefaultLocalSize.y * -1, this.transform.localScale.z);
            Rig.gravityScale = -2;
            Filter2d.maxNormalAngle = -80.0f;
            Filter2d.minNormalAngle = -110.0f;
        }

    }

    /// <summary>
    /// Adds only while below the maximum and subtracts only while above 0. A step is not clamped:
    /// +2 at 2 lives gives 4, and +1 at 3 does nothing.
    /// </summary>
    public void ChangePlayerLife(int i)
    {
        Debug.Log("[Player_Logic : ChangePlayerLife] : ライフを更新する");
        if (0 < i && PlayerLife < MaxPlayerLife)
        {
            this.PlayerLife += i;
            return;
        }
        else if (i < 0 && PlayerLife > 0)
        {
            this.PlayerLife += i;
        }
    }

    private void UpdatePlayerLifeImages()
    {
        // Hearts match lives. Two lives show the first two, and 0 or fewer hides all of them.
        if (3 <= this.PlayerLife)
        {
            this.HeartImage[0].gameObject.SetActive(true);
            this.HeartImage[1].gameObject.SetActive(true);
            this.HeartImage[2].gameObject.SetActive(true);
            return;
        }
        else if (2 == this.PlayerLife)
        {
            this.HeartImage[0].gameObject.SetActive(true);
            this.HeartImage[1].gameObject.SetActive(true);
            this.HeartImage[2].gameObject.SetActive(false);
            return;
        }
        else if (1 == this.PlayerLife)
        {
            this.HeartImage[0].gameObject.SetActive(true);
            this.HeartImage[1].gameObject.SetActive(false);
            this.HeartImage[2].gameObject.SetActive(false);
            return;
        }
        else if (this.PlayerLife <= 0)
        {
            this.HeartImage[0].gameObject.SetActive(false);
            this.HeartImage[1].gameObject.SetActive(false);
            this.HeartImage[2].gameObject.SetActive(false);
            return;
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Damage"))
        {
            // Damage lowers the count here directly rather than through ChangePlayerLife.
            PlayerLife--;
            Respawn();
        }

        if (other.CompareTag("FloorGenerater"))
        {
            SavaPointX = other.transform.position.x;
            SavaPointY = other.transform.position.y;
            // Each entry starts another coroutine. It polls every frame until the player is more
            // than 0.35 above the save point, then sets gravity back to normal.
            StartCoroutine(this.Action());
        }
    }

    private IEnumerator Action()
    {
        while (true)
        {
            if (this.transform.position.y > SavaPointY + 0.35f)
            {
                GravityIsUpside = false;
                Debug.Log("this.transform.position.y = " + this.transform.position.y + " : SavaPointY = " + SavaPointY);
                break;
            }
            yield return null;
        }
        yield return null;
    }

    private void Respawn()
    {
        GravityIsUpside = false;
        // At exactly 0 lives, the player is hidden and removed from physics rather than moved.
        if (PlayerLife == 0)
        {
            Col.enabled = false;
            PlayerRen.enabled = false;
            Rig.simulated = false;
        }
        else
        {
            // Places the player 1.5 above the recorded save point.
            gameObject.transform.position = new Vector2(SavaPointX, SavaPointY + 1.5f);
        }
    }
}
