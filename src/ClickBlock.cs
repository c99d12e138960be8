using UnityEngine;

/// <summary>
/// Restores full opacity each time the block is re-enabled.
/// </summary>
public class ClickBlock : MonoBehaviour
{
    private SpriteRenderer BlockColor;

    private SpriteRenderer Ren;

    private float Alpha=0.001f;

    Color alpha = new Color(0,0,0,0.01f);

    // Start is called before the first frame update
    void Start()
    {
        BlockColor = gameObject.GetComponent<SpriteRenderer>();

        var parent = transform.parent.gameObject;

        Ren = parent.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable(){
        // OnEnable can run before Start, so the renderer is fetched here if it is still unset.
        if(BlockColor == null){
            BlockColor = gameObject.GetComponent<SpriteRenderer>();
        }
        BlockColor.material.color = new Color(1,1,1,1);
    }
}
