/*
 * Fades this sprite out, and after three seconds re-enables Ren and deactivates itself; OnEnable
 * resets alpha and timer for each reuse.
 */
using UnityEngine;

public class SpriteTransparent : MonoBehaviour
{
    public float TimeInterval;

    private SpriteRenderer SpriteRenderer;

    [SerializeField]
    private SpriteRenderer Ren;

    void Awake()
    {
        SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        Color Color = SpriteRenderer.color;

        // Alpha drops per fixed step, not per second; at 50 steps per second it loses about 0.99
        // in three seconds.
        Color.a -= 0.0066f;

        SpriteRenderer.color = Color;

        TimeInterval += Time.deltaTime;

        if(TimeInterval >= 3f)
        {
            Ren.enabled = true;
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        Color Color = SpriteRenderer.color;

        Color.a = 1f;

        SpriteRenderer.color = Color;

        TimeInterval = 0;
    }
}
