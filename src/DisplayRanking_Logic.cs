/*
 * On start, it reads the saved ranking through SaveDataManager_Logic. It writes one line per entry
 * into rankingText, numbered from 1 in stored order.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayRanking_Logic : MonoBehaviour
{
    Ranking ranking;

    public Text rankingText;

    SaveDataManager_Logic SaveDataManager_Logic = new SaveDataManager_Logic();

    // Start is called before the first frame update
    void Start()
    {
        DisplayRanking();
    }
    private void DisplayRanking()
    {
        ranking = SaveDataManager_Logic.getRanking();
        rankingText.text = "";
        // getRanking returns null when no ranking file exists, and the text is then left empty.
        if (ranking == null || ranking.Name == null || ranking.Score == null)
        {
            return;
        }
        for(int cnt = 0; cnt < ranking.Name.Length; cnt++)
        {
            // Example: entry 0 with name "A" and score 12.5 becomes "1位 : A | Score : 12.5".
            rankingText.text += (cnt+1).ToString() + "位 : " + ranking.Name[cnt] + " | Score : " + ranking.Score[cnt].ToString() + "\n";
        }
    }
}
