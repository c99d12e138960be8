/*
 * On start, adds the Inspector-set Name and Score to the saved ranking through
 * SaveDataManager_Logic. It then lists every entry in rankingText as "rank位 : name | Score :
 * score".
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveDataTEST : MonoBehaviour
{
    SaveDataManager_Logic SaveDataManager_Logic = new SaveDataManager_Logic();

    public string Name = "";
    public float Score;

    Ranking ranking;

    public Text rankingText;

    // Start is called before the first frame update
    void Start()
    {
        // This runs on every start, so each time the scene loads another entry with the same name
        // and score is added.
        SaveDataManager_Logic.UpdateRanking(Name, Score);
        DisplayRanking();
    }
    private void DisplayRanking()
    {
        ranking = SaveDataManager_Logic.getRanking();
        rankingText.text = "";
        for (int i = 0; i < ranking.Name.Length; i++)
        {
            rankingText.text += (i + 1).ToString() + "位 : " + ranking.Name[i] + " | Score : " + ranking.Score[i].ToString() + "\n";
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
