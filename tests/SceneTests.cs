/*
 * Checks scene changes and scene-level scripts: menu buttons, the loading bar, scrolling credits,
 * the result screen that scores and saves, and the ranking text. Scenes are registered in
 * Engine.Scenes as builders, and a load takes effect on the next frame. Each test then counts
 * builds or reads the active scene's name. Ranking data passes between scripts because each one
 * makes its own SaveDataManager_Logic on the same file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Host
{
    [Fact]
    public void J3_SceneButtons()
    {
        List<string> built = new List<string>();
        foreach (string scene in new[] { "TitleScene", "PlayScene", "ResultScene", "RankingScene", "StaffCreditScene" })
        {
            // Each builder records its scene name, so the count shows that every click built
            // exactly one scene.
            Engine.Scenes[scene] = () => built.Add(scene);
        }
        SceneMoveManager move = new SceneMoveManager();
        var clicks = new (Action click, string scene)[]
        {
            (move.goToTitleScene, "TitleScene"), (move.goToPlayScene, "PlayScene"), (move.goToResultScene, "ResultScene"),
            (move.goToRankingScene, "RankingScene"), (move.goToStaffCreditScene, "StaffCreditScene"),
            (new PlayButton_script().OnStart, "PlayScene"), (new CreditButton_script().OnStart, "StaffCreditScene"),
            (new Restart_Logic().Clicked, "StaffCreditScene")
        };
        foreach (var (click, scene) in clicks)
        {
            int count = built.Count;
            click();
            // The load only completes on the following frame, which is why a frame runs before the
            // check.
            Engine.Frame(0.1f);
            Assert.Equal(count + 1, built.Count);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        foreach (Action quit in new Action[] { move.quiteGame, new QuitButton_script().OnStart })
        {
            // QuitRequested is reset before each quit action so each one is checked on its own.
            Engine.QuitRequested = false;
            quit();
            Assert.True(Engine.QuitRequested);
        }
    }

    [Fact]
    public void J4_Loading()
    {
        bool built = false;
        Engine.Scenes["PlayScene"] = () => built = true;
        LoadingScript loading = Add<LoadingScript>("Loading");
        loading.loadingObject = new GameObject("Panel");
        loading.loadingObject.SetActive(false);
        loading.slider = Add<Slider>("Slider");
        loading._text = Add<Text>("Text");
        // The panel and 0 % show at once. After 0.2 s the slider is at 0.3, and by 0.5 s in total
        // PlayScene has been built and made active.
        loading.LoadNextScene();
        Assert.True(loading.loadingObject.activeSelf);
        Assert.Equal("0 %", loading._text.text);
        Engine.Run(0.2f, 0.1f);
        Assert.Equal((0.3f, "30 %"), (loading.slider.value, loading._text.text));
        Engine.Run(0.3f, 0.1f);
        Assert.True(built);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J5_Credits()
    {
        Engine.Scenes["TitleScene"] = () => { };
        EndRollScript roll = Add<EndRollScript>("Credits");
        // With limitPosition at 100, the roll has passed that point after 4.1 s but the scene is
        // still Empty. One more frame loads TitleScene.
        Engine.Set(roll, "limitPosition", 100f);
        Engine.Run(4.1f, 0.1f);
        Assert.InRange(roll.transform.localPosition.y, 100.01f, 110.01f);
        Assert.Equal("Empty", SceneManager.GetActiveScene().name);
        Engine.Frame(0.1f);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// FloorNum and Height are static on GameManager_Logic, so they pass play results to TotalScore
    /// without a play scene. One frame then lets TotalScore run.
    /// </summary>
    static TotalScore Results(int floor, float height, string name)
    {
        GameManager_Logic.FloorNum = floor;
        GameManager_Logic.Height = height;
        TotalScore total = Add<TotalScore>("Total");
        total.Floortext = Add<Text>("Floor");
        total.Heighttext = Add<Text>("Height");
        total.ScoreText = Add<Text>("Score");
        total.textInputField = Add<Text>("Name");
        total.textInputField.text = name;
        Engine.Frame(0.1f);
        return total;
    }

    [Fact]
    public void J12_Results()
    {
        Engine.Scenes["RankingScene"] = () => { };
        TotalScore total = Results(3, 4.567f, "Bob");
        // The height 4.567 shows as 4.56, cut to two decimals rather than rounded to 4.57, and the
        // score is the floor count times that shown height.
        Assert.Equal("Floor : 3 | Height : 4.56 | Score : " + 3 * 4.56f, total.Floortext.text + " | " + total.Heighttext.text + " | " + total.ScoreText.text);
        total.RankingButton();
        Engine.Frame(0.1f);
        Assert.Equal("RankingScene", SceneManager.GetActiveScene().name);
        Ranking ranking = new SaveDataManager_Logic().getRanking();
        Assert.Equal(new[] { "Bob" }, ranking.Name);
        // RankingButton saves the typed name with the computed score before loading RankingScene.
        Assert.Equal(new[] { total.Score }, ranking.Score);
    }

    [Fact]
    public void EmptyNameRanksAsNameless()
    {
        Engine.Scenes["TitleScene"] = () => { };
        // An empty name is saved under a fixed placeholder name, and goToTitle still loads
        // TitleScene.
        Results(2, 1, "").goToTitle();
        Engine.Frame(0.1f);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "名無し" }, new SaveDataManager_Logic().getRanking().Name);
    }

    [Fact]
    public void J13_RankingList()
    {
        // With no Ranking.json present, the display leaves its text empty.
        DisplayRanking_Logic empty = Add<DisplayRanking_Logic>("Empty");
        empty.rankingText = Add<Text>("EmptyText");
        Engine.Frame(0.1f);
        Assert.Equal("", empty.rankingText.text);
        new SaveDataManager_Logic().UpdateRanking("a", 5);
        // SaveDataTEST adds b with 7 next to the saved a with 5 and writes one line per entry,
        // highest score first.
        SaveDataTEST test = Add<SaveDataTEST>("Test");
        test.Name = "b";
        test.Score = 7;
        test.rankingText = Add<Text>("TestText");
        Engine.Frame(0.1f);
        Assert.Equal("1位 : b | Score : 7\n2位 : a | Score : 5\n", test.rankingText.text);
        DisplayRanking_Logic display = Add<DisplayRanking_Logic>("Display");
        display.rankingText = Add<Text>("DisplayText");
        Engine.Frame(0.1f);
        // A DisplayRanking_Logic added later reads the same saved ranking and shows identical
        // text.
        Assert.Equal(test.rankingText.text, display.rankingText.text);
    }
}
