/*
 * Checks SaveDataManager_Logic directly, without a scene: ranking order and reset, configuration
 * volumes and the high score.
 */
using System.IO;
using Xunit;

public class SaveDataTests : Host
{
    /// <summary>
    /// A fresh manager is made for each test, after the base constructor has deleted Ranking.json.
    /// </summary>
    readonly SaveDataManager_Logic save = new SaveDataManager_Logic();

    [Fact]
    public void J1_Ranking()
    {
        Assert.Null(save.getRanking());
        save.UpdateRanking("a", 50);
        save.UpdateRanking("b", 30);
        save.UpdateRanking("c", 40);
        save.UpdateRanking("d", 40);
        Ranking ranking = save.getRanking();
        // Entries are sorted by descending score; c and d tie at 40 and keep the order in which
        // they were added.
        Assert.Equal(new[] { "a", "c", "d", "b" }, ranking.Name);
        Assert.Equal(new[] { 50f, 40f, 40f, 30f }, ranking.Score);
        save.ResetRanking();
        Assert.Null(save.getRanking());
    }

    [Fact]
    public void J2_SettingsAndHighScore()
    {
        // The shipped file is read first and written back in finally, so the saved volumes survive
        // even a failed assertion. The shipped BGM volume must be 50.
        string shipped = File.ReadAllText(SaveDir + "Configuration.json");
        Assert.Equal(50f, save.getConfiguration().BGMVolume);
        try
        {
            save.setConfiguration(20, 80);
            Configuration conf = save.getConfiguration();
            Assert.Equal((20f, 80f), (conf.BGMVolume, conf.SEVolume));
        }
        finally
        {
            File.WriteAllText(SaveDir + "Configuration.json", shipped);
        }
        save.setHightScore(12.5f, 7);
        HighScore high = save.getHightScore();
        Assert.Equal((12.5f, 7), (high.HighScore_Height, high.HighScore_Floor));
    }
}
