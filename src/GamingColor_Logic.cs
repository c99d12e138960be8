/*
 * Cycles a Text's colour through hues. Every Chnge_Color_Time seconds the hue rises by Smooth and
 * wraps back to HSV_Hue_min once it reaches HSV_Hue_max, while saturation and brightness stay
 * fixed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamingColor_Logic : MonoBehaviour
{
    public Text text;
    [Header("色変更スパン")]
    public float Chnge_Color_Time = 0.1f;
    [Header("変更の滑らかさ")]
    public float Smooth = 0.01f;
    [Header("色彩")]
    [Range(0, 1)] public float HSV_Hue = 1;
    [Header("彩度")]
    [Range(0, 1)] public float HSV_Saturation = 1;
    [Header("明度")]
    [Range(0, 1)] public float HSV_Brightness = 1;
    [Header("色彩 MIN")]
    [Range(0, 1)] public float HSV_Hue_min = 0;
    [Header("色彩 MAX")]
    [Range(0, 1)] public float HSV_Hue_max = 1;


    // Start is called before the first frame update
    void Start()
    {
        HSV_Hue = HSV_Hue_min;
        StartCoroutine("Change_Color");
    }

    /// <summary>
    /// Each run does one step, waits, then starts a fresh copy of itself by name. With the
    /// defaults, hue goes from 0 to 1 in about 100 steps, or roughly 10 s.
    /// </summary>
    IEnumerator Change_Color()
    {
        HSV_Hue += Smooth;
        if (HSV_Hue >= HSV_Hue_max)
        {
            HSV_Hue = HSV_Hue_min;
        }

        text.color = Color.HSVToRGB(HSV_Hue, HSV_Saturation, HSV_Brightness);

        yield return new WaitForSeconds(Chnge_Color_Time);

        StartCoroutine("Change_Color");
    }
}
