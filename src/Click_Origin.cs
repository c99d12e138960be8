using UnityEngine;


/// <summary>
/// Clicking hides this block's sprite and activates the child that counts down to bring it back.
/// </summary>
public class Click_Origin : MonoBehaviour
{
    private SpriteRenderer Ren;

    [SerializeField]
    private GameObject Child0;

    // Start is called before the first frame update
    void Start()
    {
        Ren = gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        // Ignores clicks while the sprite is hidden, so the countdown cannot be restarted midway.
        if(Ren.enabled == true){
            Ren.enabled = false;

            Child0.gameObject.SetActive(true);
        }
    }
}
