/*
 * Saves and loads small JSON files under Application.dataPath/StreamingAssets/SaveDate using
 * JsonUtility: a high score, audio volume settings and a name/score ranking. Each setter
 * serializes one object and overwrites its file, and each getter reads the whole file back.
 * UpdateRanking reads the current ranking, appends the new entry, sorts by score from high to low
 * and writes the result.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class Player
{
    public int hp;
    public int attack;
    public int defense;
}

[System.Serializable]
public class HighScore
{
    public float HighScore_Height;
    public int HighScore_Floor;
}

[System.Serializable]
public class Configuration
{
    public float BGMVolume;
    public float SEVolume;
}

/// <summary>
/// Name and Score are parallel arrays: index i of each belongs to the same entry, so they must stay
/// the same length.
/// </summary>
[System.Serializable]
public class Ranking
{
    public string[] Name;
    public float[] Score;
}

public class SaveDataManager_Logic : MonoBehaviour
{
    private void Start()
    {
        
    }

    public void setHightScore(float Height, int Floor)
    {
        HighScore HighScore = new HighScore();

        HighScore.HighScore_Height = Height;
        HighScore.HighScore_Floor = Floor;

        string jsonstr = JsonUtility.ToJson(HighScore);

        // The false argument overwrites the file rather than appending. StreamWriter throws if the
        // SaveDate folder does not exist.
        StreamWriter writer = new StreamWriter
            (Application.dataPath + "/StreamingAssets/SaveDate/HightScore.json", false);
        writer.Write(jsonstr);
        writer.Flush();
        writer.Close();
    }

    public HighScore getHightScore()
    {

        // 外部ファイル
        string filePath = "/StreamingAssets/SaveDate/HightScore.json";

        string jsonstr = "";

        // There is no existence check here, so a missing file makes StreamReader throw
        // FileNotFoundException.
        StreamReader reader = new StreamReader(Application.dataPath + filePath);

        jsonstr = reader.ReadToEnd();

        reader.Close();

        HighScore HighScore = JsonUtility.FromJson<HighScore>(jsonstr);

        return HighScore;
    }

    public void setConfiguration(float BGMVolume, float SEVolume)
    {
        Configuration Configuration = new Configuration();

        Configuration.BGMVolume = BGMVolume;
        Configuration.SEVolume = SEVolume;

        string jsonstr = JsonUtility.ToJson(Configuration);

        StreamWriter writer = new StreamWriter
            (Application.dataPath + "/StreamingAssets/SaveDate/Configuration.json", false);
        writer.Write(jsonstr);
        writer.Flush();
        writer.Close();
    }

    public Configuration getConfiguration()
    {

        // 外部ファイル
        string filePath = "/StreamingAssets/SaveDate/Configuration.json";

        string jsonstr = "";

        // As with the high score, a missing Configuration.json throws here.
        StreamReader reader = new StreamReader(Application.dataPath + filePath);

        jsonstr = reader.ReadToEnd();

        reader.Close();

        Configuration Configuration = JsonUtility.FromJson<Configuration>(jsonstr);

        return Configuration;
    }

    private void setRanking(Ranking new_ranking)
    {

        string jsonstr = JsonUtility.ToJson(new_ranking);

        StreamWriter writer = new StreamWriter
            (Application.dataPath + "/StreamingAssets/SaveDate/Ranking.json", false);
        writer.Write(jsonstr);
        writer.Flush();
        writer.Close();
    }

    /// <summary>
    /// This writes the serialized form of null over Ranking.json instead of deleting it, so
    /// getRanking still finds the file.
    /// </summary>
    public void ResetRanking()
    {
        setRanking(null);
    }

    public Ranking getRanking()
    {
        // 外部ファイル
        string filePath = "/StreamingAssets/SaveDate/Ranking.json";
        // セーブデータが存在しない場合
        if (!File.Exists(Application.dataPath + filePath))
        {
            // nullを返す
            return null;
        }

        string jsonstr = "";

        StreamReader reader = new StreamReader(Application.dataPath + filePath);

        jsonstr = reader.ReadToEnd();

        reader.Close();

        Ranking Ranking = JsonUtility.FromJson<Ranking>(jsonstr);

        return Ranking;
    }

    public void UpdateRanking(string Name, float Score)
    {
        // getRanking returns null only when the file is absent. In that case a one-entry ranking
        // is written.
        Ranking BeforeRanking = getRanking();
        Ranking AfterRanking = null;
        if (BeforeRanking == null)
        {
            AfterRanking = new Ranking();
            AfterRanking.Name = new string[1];
            AfterRanking.Score = new float[1];

            AfterRanking.Name[0] = Name;
            AfterRanking.Score[0] = Score;

            setRanking(AfterRanking);
            return;
        }

        AfterRanking = new Ranking();

        // Both arrays grow by one on each call, with no limit on the number of entries.
        AfterRanking.Name = new string[BeforeRanking.Name.Length + 1];
        AfterRanking.Score = new float[BeforeRanking.Score.Length + 1];

        for(int cnt = 0; cnt < BeforeRanking.Name.Length; cnt++)
        {
            AfterRanking.Name[cnt] = BeforeRanking.Name[cnt];
            AfterRanking.Score[cnt] = BeforeRanking.Score[cnt];
        }
        // The new entry goes at the last index before sorting. Score is indexed by Name's length,
        // which relies on both arrays being the same length.
        AfterRanking.Name[BeforeRanking.Name.Length] = Name;
        AfterRanking.Score[BeforeRanking.Name.Length] = Score;

        int SortCnt = 0;

        // This is a bubble sort into descending order. Each pass sinks the lowest unsorted score
        // to the end, so after pass k the last k entries are fixed. Example: [5, 9, 7] becomes [9,
        // 5, 7], then [9, 7, 5].
        for (int cnt_01 = 0; cnt_01 < AfterRanking.Score.Length; cnt_01++)
        {
            Debug.Log(string.Format("{0}週目の処理", cnt_01+1));
            for (int cnt_02 = 1; cnt_02 < AfterRanking.Score.Length - cnt_01; cnt_02++)
            {
                SortCnt++;

                // The swap happens only on a strictly greater score, so tied entries keep their
                // order and an older entry stays above a newer one with the same score.
                if (AfterRanking.Score[cnt_02] > AfterRanking.Score[cnt_02 - 1])
                {
                    float Score_tmp;
                    string Name_tmp;
                    Score_tmp = AfterRanking.Score[cnt_02];
                    Name_tmp = AfterRanking.Name[cnt_02];
                    AfterRanking.Score[cnt_02] = AfterRanking.Score[cnt_02 - 1];
                    AfterRanking.Name[cnt_02] = AfterRanking.Name[cnt_02 - 1];

                    AfterRanking.Score[cnt_02 - 1] = Score_tmp;
                    AfterRanking.Name[cnt_02 - 1] = Name_tmp;
                }
            }
        }

        setRanking(AfterRanking);
    }

    private void Update()
    {

    }
}
