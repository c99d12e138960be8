/*
 * Resets the static engine to an empty scene before each test and builds the game objects that
 * tests share. Because the engine state is static, parallel test runs are switched off for the
 * whole assembly, so constructors and tests never overlap. Play builds on Audio, which creates the
 * save manager and music player, and Play then adds the game manager and the player. Tests drive
 * frames and input through Engine and read results back through Player, Sounds, Take and Logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty scene; the engine's state is static.
public abstract class Host
{
    /// <summary>
    /// The JSON save files live in this folder; the base constructor deletes Ranking.json here, and
    /// one test restores Configuration.json after writing it.
    /// </summary>
    protected static readonly string SaveDir = Application.dataPath + "/StreamingAssets/SaveDate/";

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test. It registers an
    /// Empty scene that builds nothing, loads it, runs one frame so the load takes effect, and
    /// deletes the ranking file.
    /// </summary>
    protected Host()
    {
        Engine.Scenes["Empty"] = () => { };
        SceneManager.LoadScene("Empty");
        Engine.Frame(0.02f);
        // File.Delete does nothing when the file is absent, so a first run needs no existing
        // ranking.
        File.Delete(SaveDir + "Ranking.json");
    }

    protected static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    // What the action writes with Debug.Log.
    protected static string Logged(Action action)
    {
        // Debug.Log output is caught here by swapping standard error for a StringWriter. The
        // finally block puts the old writer back even if the action throws.
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }

    // How many active objects have this name; renames them to count each once.
    protected static int Take(string name)
    {
        // GameObject.Find returns only one match, so each object it finds is renamed to Taken
        // before the next search. For example, three boxes give 3 and end up renamed, so a second
        // call returns 0.
        int count = 0;
        for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name), count++)
        {
            go.name = "Taken";
        }
        return count;
    }

    protected static Player_Logic Player
    {
        // The player is looked up again on every access, so this only works while an active
        // Player_Square exists, as it does after Play.
        get { return GameObject.Find("Player_Square").GetComponent<Player_Logic>(); }
    }

    // Names of the sound effects played so far.
    protected static IEnumerable<string> Sounds
    {
        // Only works after Audio or Play has created the SE object; the names it returns are the
        // SE0..SE5 clip names set below.
        get { return GameObject.Find("SE").GetComponent<AudioSource>().Played.Select(clip => clip.name); }
    }

    protected static GameObject Collider(string name, string tag = "Untagged")
    {
        // The BoxCollider2D lets the object be passed to Engine.Trigger and Engine.Collide; tests
        // give it tags such as Damage or FloorGenerater.
        GameObject go = new GameObject(name, typeof(BoxCollider2D));
        go.tag = tag;
        return go;
    }

    protected static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        // The parent is set before localPosition, so x and y are offsets from the parent rather
        // than world coordinates.
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    // The music player: two tracks, six sound effects named SE0..SE5.
    protected static AudioManager_Logic Audio()
    {
        Add<SaveDataManager_Logic>("SaveDataManager");
        AudioManager_Logic audio = Add<AudioManager_Logic>("AudioManager");
        audio.BGMSource = Add<AudioSource>("BGM");
        audio.SESource = Add<AudioSource>("SE");
        // Only the first track has an author name; the second leaves it unset.
        audio.BGMInfos = new[] { new BGMInfo { Clip = new AudioClip(), Name = "A", AuthorName = "X" }, new BGMInfo { Clip = new AudioClip(), Name = "B" } };
        // Tests see SE4 and SE5 during the countdown and SE0, SE2 and SE3 during play.
        audio.SEInfos = Enumerable.Range(0, 6).Select(i => new SEInfo { Clip = new AudioClip { name = "SE" + i } }).ToArray();
        audio.SettingUI = new SettingUI
        {
            BGM_Slider = Add<Slider>("BGMSlider"),
            BGM_Volume_Text = Add<Text>("BGMText"),
            SE_Slider = Add<Slider>("SESlider"),
            SE_Volume_Text = Add<Text>("SEText"),
            CurrentMusicText = Add<Text>("Track"),
            CDImage = (RectTransform)new GameObject("CD", typeof(RectTransform)).transform
        };
        return audio;
    }

    // The play scene's objects: music, GameManager (countdown texts C0..C3 under "Countdown")
    // and Player_Square with hearts H0..H2.
    protected static GameManager_Logic Play()
    {
        Audio();
        GameManager_Logic game = Add<GameManager_Logic>("GameManager");
        game.PAUSEMENU_OBJ = new GameObject("Pause");
        game.GAMEOVERMENU_OBJ = new GameObject("Over");
        game.HeightText = Add<Text>("Height");
        game.FloorNumText = Add<Text>("Floor");
        GameObject countdown = new GameObject("Countdown");
        // These fields are written by name through Engine.Set. The countdown texts are children of
        // Countdown, so a test can tell which are active by using GameObject.Find, which only
        // finds active objects.
        Engine.Set(game, "TimerText", Add<Text>("Timer"));
        Engine.Set(game, "CountdownObj", countdown);
        Engine.Set(game, "CountdownTexts", Enumerable.Range(0, 4).Select(i => Child(countdown, "C" + i, 0, 0).AddComponent<Text>()).ToArray());
        GameObject player = new GameObject("Player_Square", typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(CapsuleCollider2D));
        player.tag = "Player";
        // The three hearts, H0 to H2, are the images tests check to see lives being lost.
        Engine.Set(player.AddComponent<Player_Logic>(), "HeartImage", new[] { Add<Image>("H0"), Add<Image>("H1"), Add<Image>("H2") });
        return game;
    }
}
