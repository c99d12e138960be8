/*
 * Runs a three-second countdown on a child sprite, then re-enables the parent's SpriteRenderer and
 * deactivates itself. Update adds frame time and lowers Count once per full second, and
 * SpriteChange picks the sprite for 3, 2 or 1. OnEnable resets Count and the timer, so each
 * reactivation starts again from 3.
 */
using UnityEngine;

public class Clicked_Block : MonoBehaviour
{
    private int Count = 3;
    private float TimeInterval;

    public Sprite Count_1;
    public Sprite Count_2;
    public Sprite Count_3;

    private SpriteRenderer ClickedSprite;

    private SpriteRenderer Ren;
    // Start is called before the first frame update
    void Start()
    {
        ClickedSprite = gameObject.GetComponent<SpriteRenderer>();
        var parent = transform.parent.gameObject;

        Ren = parent.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        TimeInterval += Time.deltaTime;

        if(TimeInterval >= 1f){
            Count--;
            TimeInterval = 0f;
        }

        SpriteChange();
    }

    void OnEnable(){
        Count = 3;
        TimeInterval = 0f;
    }

    void SpriteChange(){
        if(Count == 3){
            ClickedSprite.sprite = Count_3;
        }
        else if(Count == 2){
            ClickedSprite.sprite = Count_2;
        }
        else if(Count == 1){
            ClickedSprite.sprite = Count_1;
        }
        else{
            Ren.enabled = true;
            gameObject.SetActive(false);
        }
    }
}
