/*
 * Fades a UI Image panel in or out by stepping its alpha on a coroutine. Start sets the starting
 * alpha, 1 for a fade in and 0 for a fade out, then calls CallFadeFunction. That method runs one
 * of two loops, and each loop moves alpha by ChangeAmount every ChangeCycle seconds until it
 * reaches the end value. The panel's RGB is kept and only alpha changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeManager_Logic : MonoBehaviour
{
    [SerializeField]
    private bool isFadeIn = true; //Trueならフェードイン

    [SerializeField]
    private float ChangeCycle = 0.01f;  //更新周期

    [SerializeField]
    private float ChangeAmount = 0.02f; //１度の透明度の変化率

    private Image panelImage;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネントを取得
        panelImage = GetComponent<Image>();

        //Panelの色を設定　フェードインならa=1, フェードアウトならa=0;
        panelImage.color = new Color(panelImage.color.r, panelImage.color.g, panelImage.color.b, isFadeIn ? 1 : 0);
        //フェードさせる
        CallFadeFunction();
    }

    /// <summary>
    /// The loop is chosen from isFadeIn as it stands when this is called.
    /// </summary>
    public void CallFadeFunction()
    {
        if (isFadeIn)
        {
            StartCoroutine(StartFadeIn());
        }
        else
        {
            StartCoroutine(StartFadeOut());
        }
    }

    private IEnumerator StartFadeIn()
    {
        while(true)
        {
            Debug.Log(panelImage.color);
            // The check runs before the step, so the last step can take alpha a little below 0.
            // With the defaults, going from 1 down by 0.02 takes about 50 steps of at least 0.01 s
            // each.
            if(panelImage.color.a <= 0)
            {
                break;
            }
            panelImage.color = new Color(panelImage.color.r, panelImage.color.g, panelImage.color.b, panelImage.color.a - ChangeAmount);
            yield return new WaitForSeconds(ChangeCycle);
        }
        Debug.Log("シーン移動");
    }

    private IEnumerator StartFadeOut()
    {
        while(true)
        {
            Debug.Log(panelImage.color);
            // Mirror of the fade-in check: the last step can take alpha a little above 1.
            if(1 <= panelImage.color.a)
            {
                break;
            }
            panelImage.color = new Color(panelImage.color.r, panelImage.color.g, panelImage.color.b, panelImage.color.a + ChangeAmount);
            yield return new WaitForSeconds(ChangeCycle);
        }
        Debug.Log("シーン移動");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
