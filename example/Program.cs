// The host's part, as Unity would do it: builds each scene's objects, runs frames, delivers input
// and the physics events, and prints what each scene shows. The argument is the name typed on the
// result screen.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays one whole run of the game through the stub engine and prints what each scene shows, one
/// line per state, each prefixed with the active scene's name. Main registers a builder per scene
/// name, then pairs simulated input and physics events with Step, which advances frames and prints
/// sound-effect clips added to the current SE source since the count in SoundsShown. Whenever the
/// engine loads a scene, it calls that scene's builder to make a fresh set of objects and their
/// wiring. The title and play scenes share Music. The object names given here must match those that
/// Main and the scripts look up with GameObject.Find.
/// </summary>
static class Program
{
    /// <summary>
    /// Seconds per frame, so 20 frames make one simulated second and Step(100) covers 5 seconds.
    /// </summary>
    const float Dt = 0.05f;
    /// <summary>
    /// Made once in Main, outside any scene, and handed to every FloorGeneraterManager that
    /// BuildPlay creates.
    /// </summary>
    static GameObject[] FloorPrefabs;
    /// <summary>
    /// How many entries of the SE source's Played list have already been printed, so that Step
    /// prints only the newer ones.
    /// </summary>
    static int SoundsShown;

    static void Main(string[] args)
    {
        // This has to run before the first scene loads, because BuildPlay reads FloorPrefabs. The
        // right floor has its ceiling opening 3 to the right, and the left floor is its mirror.
        FloorPrefabs = new[] { FloorPrefab("FloorRight", 3), FloorPrefab("FloorLeft", -3) };
        // The keys must be the exact scene names the scripts load, because Engine.Load logs an
        // error for an unregistered name and loads nothing.
        Engine.Scenes["TitleScene"] = BuildTitle;
        Engine.Scenes["PlayScene"] = BuildPlay;
        Engine.Scenes["ResultScene"] = BuildResult;
        Engine.Scenes["RankingScene"] = BuildRanking;
        Engine.Scenes["StaffCreditScene"] = BuildCredits;
        // LoadScene only queues the load. The first frame of Step(2) builds the title at its end,
        // and the second frame runs the title scripts' Start and Update.
        SceneManager.LoadScene("TitleScene");
        Step(2);

        // Title: Play goes through the loading screen.
        AudioManager_Logic music = Find<AudioManager_Logic>("AudioManager");
        Show("Music " + music.SettingUI.CurrentMusicText.text + " | BGM " + music.SettingUI.BGM_Volume_Text.text + " | SE " + music.SettingUI.SE_Volume_Text.text);
        Find<LoadingScript>("Loading").LoadNextScene();
        string shown = null;
        // The texts are printed only when they change, so each loading text appears once however
        // many frames it stays. The variable shown is reused later for the countdown.
        while (SceneManager.GetActiveScene().name == "TitleScene")
        {
            if (Find<Text>("LoadingText").text != shown)
            {
                shown = Find<Text>("LoadingText").text;
                Show("Loading " + shown);
            }
            Step(1);
        }

        // Play: the countdown, with the player frozen.
        Step(1);
        GameManager_Logic game = Find<GameManager_Logic>("GameManager");
        GameObject player = GameObject.Find("Player_Square");
        Show("Player frozen: " + player.GetComponent<Rigidbody2D>().isKinematic);
        while (game.IsCountDown)
        {
            // Joins the names of the four countdown labels that GameObject.Find still returns, for
            // example "3" while only the first label is found.
            string count = "";
            foreach (string name in new[] { "3", "2", "1", "GO" })
            {
                count += GameObject.Find(name) != null ? name : "";
            }
            if (count != shown)
            {
                Show("Countdown " + count);
                shown = count;
            }
            Step(1);
        }
        Hud();

        // Running and jumping on the ground.
        GameObject ground = GameObject.Find("Ground");
        // The ground has no Rigidbody2D, so only the player's contact count goes up, and both
        // objects get OnCollisionEnter2D before the run starts.
        Engine.Collide(player, ground, true);
        // D is held for 10 frames (0.5 s). GetKeyDown sees it in the first of these frames only,
        // because the engine clears Down at the end of each frame.
        Engine.Key(KeyCode.D, true);
        Step(10);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Show("Run right: velocity " + body.velocity + ", facing " + player.transform.localScale.x + ", isRun " + player.GetComponent<Animator>().GetBool("isRun"));
        Engine.Key(KeyCode.D, false);
        // Space is held for a single frame, so the jump press is seen as both held and newly
        // pressed exactly once.
        Engine.Key(KeyCode.Space, true);
        Step(1);
        Engine.Key(KeyCode.Space, false);
        Engine.Collide(player, ground, false);
        Step(1);
        Show("Jump: velocity " + body.velocity + ", isJump " + player.GetComponent<Animator>().GetBool("isJump"));

        // Climbing through the openings, as physics would report it.
        for (int floor = 0; floor < 6; floor++)
        {
            // GameObject.Find returns the first opening under that name. Renaming the crossed
            // opening below keeps the next pass from finding the same opening again.
            GameObject opening = GameObject.Find("Opening");
            player.transform.position = opening.transform.position;
            Engine.Trigger(player, opening, true);
            Step(1);
            player.transform.position = opening.transform.position + new Vector3(0, 1, 0);
            opening.name = "Opening (crossed)";
            // Ten frames (0.5 simulated seconds) pass before the HUD is printed for this floor.
            Step(10);
            Hud();
        }

        // One spike hit.
        GameObject spike = GameObject.Find("Spike");
        spike.transform.position = player.transform.position;
        Engine.Trigger(player, spike, true);
        Step(1);
        Show("Spike hit: lives " + player.GetComponent<Player_Logic>().PlayerLife + ", respawned at " + player.transform.position + ", hearts " + Hearts());

        // Waiting for the time to run out.
        for (int frame = 0; SceneManager.GetActiveScene().name == "PlayScene"; frame++)
        {
            // Prints the HUD every 100 frames (5 simulated seconds), and on every frame once
            // TimerNum has reached zero.
            if (frame % 100 == 0 || game.TimerNum <= 0)
            {
                Hud();
            }
            Step(1);
        }

        // Result: the typed name and the ranking button.
        Step(1);
        TotalScore total = Find<TotalScore>("TotalScore");
        Show(total.Floortext.text + " | " + total.Heighttext.text + " | " + total.ScoreText.text);
        // With no argument the name is empty.
        total.textInputField.text = args.Length > 0 ? args[0] : "";
        Show("Name typed: " + total.textInputField.text);
        total.RankingButton();
        // RankingText exists only in the ranking scene, so these two frames must see that scene
        // built and started. Otherwise Find fails on a missing object.
        Step(2);
        // TrimEnd removes the final newline, so Split yields no empty last line.
        foreach (string line in Find<Text>("RankingText").text.TrimEnd('\n').Split('\n'))
        {
            Show(line);
        }

        // Credits, back to the title, quit.
        Find<CreditButton_script>("CreditButton").OnStart();
        Step(2);
        while (SceneManager.GetActiveScene().name == "StaffCreditScene")
        {
            Step(1);
        }
        // This frame lets the title scene, reloaded after the credits, run Start before its
        // QuitButton is used.
        Step(1);
        Find<QuitButton_script>("QuitButton").OnStart();
        Show("Quit: " + Engine.QuitRequested);
    }

    static void Step(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Dt);
        }
        // Only scenes built with Music have an SE object, so no sounds are printed for the result,
        // ranking and credits scenes.
        GameObject se = GameObject.Find("SE");
        if (se != null)
        {
            System.Collections.Generic.List<AudioClip> played = se.GetComponent<AudioSource>().Played;
            for (; SoundsShown < played.Count; SoundsShown++)
            {
                Show("  SE " + played[SoundsShown].name);
            }
        }
    }

    static void Show(string line)
    {
        System.Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + line);
    }

    /// <summary>
    /// Uses GameObject.Find's result without a null check, so the named object has to exist in the
    /// active scene.
    /// </summary>
    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static void Hud()
    {
        Text timer = Find<Text>("TimerText");
        // A timer colour whose green channel is exactly 0, such as Color.red, is printed as
        // danger.
        Show("Time " + timer.text + (timer.color.g == 0 ? " (danger)" : "") + " | " + Find<Text>("HeightText").text + " | " + Find<Text>("FloorNumText").text);
    }

    static string Hearts()
    {
        string hearts = "";
        foreach (string name in new[] { "Heart1", "Heart2", "Heart3" })
        {
            // Shows ♥ for each heart object still found and · for each one that is not.
            hearts += GameObject.Find(name) != null ? "♥" : "·";
        }
        return hearts;
    }

    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static Text Label(string name, string text = "")
    {
        Text label = Add<Text>(name);
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        // The clip carries only a name, which is all that Step prints.
        return new AudioClip { name = name };
    }

    // The music player and its settings, in every scene with music.
    static void Music()
    {
        Add<SaveDataManager_Logic>("SaveDataManager");
        AudioManager_Logic audio = Add<AudioManager_Logic>("AudioManager");
        audio.BGMSource = Add<AudioSource>("BGM");
        audio.BGMSource.volume = 0.5f;
        audio.SESource = Add<AudioSource>("SE");
        audio.SESource.volume = 0.5f;
        audio.BGMInfos = new[]
        {
            new BGMInfo { Clip = Clip("climb"), Name = "Climb", AuthorName = "Sound Team" },
            new BGMInfo { Clip = Clip("summit"), Name = "Summit", AuthorName = "Sound Team" }
        };
        audio.SEInfos = new SEInfo[6];
        // The order of these names fixes each sound's index in SEInfos, from 0 for floor to 5 for
        // go.
        string[] names = { "floor", "click", "jump", "fifth floor", "count", "go" };
        for (int i = 0; i < names.Length; i++)
        {
            audio.SEInfos[i] = new SEInfo { Clip = Clip(names[i]), Name = names[i] };
        }
        audio.SettingUI = new SettingUI
        {
            BGM_Slider = Add<Slider>("BGMSlider"),
            BGM_Volume_Text = Label("BGMVolume"),
            SE_Slider = Add<Slider>("SESlider"),
            SE_Volume_Text = Label("SEVolume"),
            CurrentMusicText = Label("CurrentMusic"),
            CDImage = (RectTransform)new GameObject("CD", typeof(RectTransform)).transform
        };
    }

    static void BuildTitle()
    {
        Music();
        LoadingScript loading = Add<LoadingScript>("Loading");
        loading.loadingObject = new GameObject("LoadingPanel");
        loading.loadingObject.SetActive(false);
        loading.slider = Add<Slider>("LoadingSlider");
        loading._text = Label("LoadingText");
        Add<QuitButton_script>("QuitButton");
    }

    static void BuildPlay()
    {
        Music();
        GameManager_Logic game = Add<GameManager_Logic>("GameManager");
        game.PAUSEMENU_OBJ = new GameObject("PauseMenu");
        game.GAMEOVERMENU_OBJ = new GameObject("GameOverMenu");
        game.HeightText = Label("HeightText");
        game.FloorNumText = Label("FloorNumText");
        // Engine.Set writes fields by name through reflection, including non-public ones. A
        // renamed field throws MissingFieldException when the scene is built.
        Engine.Set(game, "TimerText", Label("TimerText"));
        Engine.Set(game, "CountdownObj", new GameObject("Countdown"));
        Engine.Set(game, "CountdownTexts", new[] { Label("3", "3"), Label("2", "2"), Label("1", "1"), Label("GO", "GO") });

        // The constructor adds these components, so the player has its body, animator, renderer
        // and collider before Player_Logic is added.
        GameObject player = new GameObject("Player_Square", typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(CapsuleCollider2D));
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0.5f, 0);
        Player_Logic logic = player.AddComponent<Player_Logic>();
        logic.JumpPower = 300;
        logic.MoveSpeed = 3;
        Engine.Set(logic, "HeartImage", new[] { Add<Image>("Heart1"), Add<Image>("Heart2"), Add<Image>("Heart3") });
        new GameObject("Ground", typeof(BoxCollider2D));
        new GameObject("Spike", typeof(BoxCollider2D)).tag = "Damage";

        FloorGeneraterManager floors = Add<FloorGeneraterManager>("FloorGenrateManager");
        floors.FloorObjectParent = new GameObject("Floors").transform;
        floors.Floor = FloorPrefabs;
    }

    // A floor whose ceiling opening lies x to the side of its floor opening and 4 up.
    static GameObject FloorPrefab(string name, float x)
    {
        // For x = 3 the floor hole sits at (-3, 0) and the ceiling hole at (3, 4). For x = -3
        // these become (3, 0) and (-3, 4).
        GameObject floor = Engine.Prefab(name);
        FloorInformation info = floor.AddComponent<FloorInformation>();
        info.FloorHole = Child(floor, "FloorHole", new Vector3(-x, 0, 0)).transform;
        info.CeilingHole = Child(floor, "CeilingHole", new Vector3(x, 4, 0)).transform;
        // The opening sits exactly on the ceiling hole. Its tag, renderer, collider and script are
        // what Main looks up and triggers on each floor.
        GameObject opening = Child(floor, "Opening", new Vector3(x, 4, 0));
        opening.tag = "FloorGenerater";
        opening.AddComponent<SpriteRenderer>();
        opening.AddComponent<BoxCollider2D>();
        opening.AddComponent<FloorGenerater_Logic>();
        return floor;
    }

    static GameObject Child(GameObject parent, string name, Vector3 at)
    {
        GameObject child = new GameObject(name);
        // The parent is set before localPosition, so the offset is measured from the floor rather
        // than from the world origin.
        child.transform.parent = parent.transform;
        child.transform.localPosition = at;
        return child;
    }

    static void BuildResult()
    {
        TotalScore total = Add<TotalScore>("TotalScore");
        total.Floortext = Label("FloorText");
        total.Heighttext = Label("HeightText");
        total.ScoreText = Label("ScoreText");
        // The name input is a plain Text label, so Main can type into it by setting text.
        total.textInputField = Label("NameInput");
    }

    static void BuildRanking()
    {
        Add<DisplayRanking_Logic>("Ranking").rankingText = Label("RankingText");
        Add<CreditButton_script>("CreditButton");
    }

    static void BuildCredits()
    {
        new GameObject("StaffCredits", typeof(RectTransform)).AddComponent<EndRollScript>();
        Show("Credits roll");
    }
}
