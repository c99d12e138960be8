/*
 * Works as a floor trigger. When a Player-tagged collider enters, it plays a sound effect and
 * disables its own collider. It then tints its sprite from BeforeColor to AfterColor at alpha 125
 * and asks FloorGeneraterManager to spawn the next floor. Start finds the audio, floor and game
 * managers by object name, so those scene objects must exist.
 */
using UnityEngine;
using UnityEngine.Animations;

public class FloorGenerater_Logic : MonoBehaviour
{
    [SerializeField]
    private FloorGeneraterManager FloorGeneraterManager_Script;

    private SpriteRenderer MySpriteRenderer;
    private BoxCollider2D MyBoxCollider2D;

    [SerializeField]
    private Color32 BeforeColor = Color.blue;

    [SerializeField]
    private Color32 AfterColor = Color.green;

    private AudioManager_Logic AudioManager;

    private GameManager_Logic GameManager;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager = GameObject.Find("AudioManager").GetComponent<AudioManager_Logic>();
        // The name lookup replaces whatever the serialized field held.
        FloorGeneraterManager_Script = GameObject.Find("FloorGenrateManager").GetComponent<FloorGeneraterManager>();
        MySpriteRenderer = GetComponent<SpriteRenderer>();
        MySpriteRenderer.color = new Color32(BeforeColor.r, BeforeColor.g, BeforeColor.b, 125);
        MyBoxCollider2D = GetComponent<BoxCollider2D>();
        GameManager = GameObject.Find("GameManager").GetComponent<GameManager_Logic>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            // Example: floor count 4 gives (4+1)%5 == 0, so effect 3 plays, while counts 0 to 3
            // play effect 0. The check runs before GenarateFloor(false) raises the count.
            if((GameManager.getFloorNum() + 1) % 5 == 0)
            {
                AudioManager.PlaySE(3, 0.75f);
            }
            else
            {
                AudioManager.PlaySE(0, 0.75f);
            }
            // Turning the collider off stops a second entry from spawning another floor.
            MyBoxCollider2D.enabled = false;
            MySpriteRenderer.color = new Color32(AfterColor.r, AfterColor.g, AfterColor.b, 125);
            FloorGeneraterManager_Script.GenarateFloor(false);
        }
    }
}
