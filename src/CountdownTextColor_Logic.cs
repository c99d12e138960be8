/*
 * Picks one random colour pair when the scene starts. The three countdown digits get one colour of
 * the pair and the GO text gets the other, so the two always differ within a pair.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// IsAlphaColor(true) gives the first serialized colour and false gives the second.
/// </summary>
[System.Serializable]
public struct ColorCombinations
{
    [SerializeField]
    Color32 color_alpha;
    [SerializeField]
    Color32 color_bravo;

    public Color32 IsAlphaColor(bool IsAlpha)
    {
        if (IsAlpha)
        {
            return this.color_alpha;
        }
        else
        {
            return this.color_bravo;
        }
    }
}
public class CountdownTextColor_Logic : MonoBehaviour
{
    [SerializeField]
    Text[] CountDownNums = new Text[3];
    [SerializeField]
    Text GOText;

    [SerializeField]
    ColorCombinations[] ColorCombination;

    // Start is called before the first frame update
    void Start()
    {
        int randomNum = Random.Range(0, this.ColorCombination.Length);

        // A coin flip that decides which colour of the pair goes to the digits. GO always takes
        // the other one.
        bool IsAlpha = Random.Range(0, 2) == 0;

        for (int i = 0; i < this.CountDownNums.Length; i++)
        {
            this.CountDownNums[i].GetComponent<Text>().color = this.ColorCombination[randomNum].IsAlphaColor(IsAlpha);
        }

        GOText.GetComponent<Text>().color = this.ColorCombination[randomNum].IsAlphaColor(!IsAlpha);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
