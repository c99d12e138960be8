/*
 * Drives the play scene built by Play through frames, key presses, triggers and collisions. It
 * checks the countdown, the HUD and pause, game over, movement and gravity flips, lives, and floor
 * and stage spawning. Most tests first run about four seconds so the countdown ends before input
 * is sent. Results are read back from scene objects found by name, from the list of played sounds
 * and from component state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Host
{
    [Fact]
    public void J6_Countdown()
    {
        GameManager_Logic game = Play();
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        List<string> changes = new List<string>();
        string shown = null;
        // The 41 frames of 0.1 s each cover the countdown. Each frame records which of C0..C3 are
        // active, and only changes are kept, prefixed with the frame number. The expected result
        // is one text per second: C0 from frame 1, C1 from 11, C2 from 21, C3 from 31, and none at
        // frame 41.
        for (int frame = 1; frame <= 41; frame++)
        {
            Engine.Frame(0.1f);
            string now = string.Concat(new[] { "C0", "C1", "C2", "C3" }.Where(name => GameObject.Find(name) != null));
            if (now != shown)
            {
                changes.Add(frame + now);
            }
            shown = now;
            // The body stays kinematic on every countdown frame, so gravity cannot move the player
            // before the start.
            Assert.True(body.isKinematic);
        }
        Assert.Equal(new[] { "1C0", "11C1", "21C2", "31C3", "41" }, changes);
        // SE4 plays for each of the three counting steps, and SE5 plays once at the end.
        Assert.Equal(new[] { "SE4", "SE4", "SE4", "SE5" }, Sounds);
        Engine.Frame(0.1f);
        // One frame after the countdown, the countdown flag and the kinematic state are both
        // cleared.
        Assert.False(game.IsCountDown || body.isKinematic);
    }

    [Fact]
    public void J6_CountdownColours()
    {
        CountdownTextColor_Logic colours = Add<CountdownTextColor_Logic>("Colours");
        // The pair is held as object so Engine.Set can write its fields by name; it is cast back
        // when it is stored.
        object pair = new ColorCombinations();
        Engine.Set(pair, "color_alpha", (Color32)Color.red);
        Engine.Set(pair, "color_bravo", (Color32)Color.blue);
        Text[] digits = { Add<Text>("3"), Add<Text>("2"), Add<Text>("1") };
        Engine.Set(colours, "CountDownNums", digits);
        Engine.Set(colours, "GOText", Add<Text>("GO"));
        Engine.Set(colours, "ColorCombination", new[] { (ColorCombinations)pair });
        Engine.Frame(0.1f);
        Color go = GameObject.Find("GO").GetComponent<Text>().color;
        // With a single red and blue pair, GO takes one colour and every digit shares the other.
        // If GO is red, the digits' only distinct colour must be blue.
        Assert.Equal(new[] { Color.blue, Color.red }.Except(new[] { go }), digits.Select(digit => digit.color).Distinct());
    }

    [Fact]
    public void J7_Hud()
    {
        GameManager_Logic game = Play();
        // DangerTime is set just under the 45 s the timer starts from.
        Engine.Set(game, "DangerTime", 44.8f);
        Player.transform.position = new Vector3(0, 2.34f, 0);
        // These 0.125 s frames cover the countdown, and the timer still reads 45 in white.
        Engine.Run(4.25f, 0.125f);
        Text timer = GameObject.Find("Timer").GetComponent<Text>();
        Assert.Equal(("45", new Color(1, 1, 1, 1)), (timer.text, timer.color));
        // The first frame after the countdown takes 0.125 off 45, and 44.875 is shown as 44.87 in
        // red.
        Engine.Frame(0.125f);
        Assert.Equal(("44.87", Color.red), (timer.text, timer.color));
        // A height of 2.34 is shown to one decimal place, and no floors have been passed yet.
        Assert.Equal("Height : 2.3 m | 0 F", game.HeightText.text + " | " + game.FloorNumText.text);
        // With Escape and D held for 1 s, the first frame still counts down (44.875 to 44.75).
        // After that the game is paused, the timer stops and D gives no horizontal speed.
        Engine.Key(KeyCode.Escape, true);
        Engine.Key(KeyCode.D, true);
        Engine.Run(1, 0.125f);
        Assert.True(game.IsPASUE && game.PAUSEMENU_OBJ.activeSelf);
        Assert.Equal((44.75f, 0f), (game.TimerNum, Player.GetComponent<Rigidbody2D>().velocity.x));
        // Escape is released and then pressed again to make a new press. The unpausing frame runs
        // the timer once more, from 44.75 to 44.625.
        Engine.Key(KeyCode.Escape, false);
        Engine.Key(KeyCode.Escape, true);
        Engine.Frame(0.125f);
        Engine.Key(KeyCode.Escape, false);
        Engine.Key(KeyCode.D, false);
        Assert.False(game.IsPASUE || game.PAUSEMENU_OBJ.activeSelf);
        Assert.Equal(44.625f, game.TimerNum);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void J8_GameOver(bool livesRunOut)
    {
        // ResultScene is registered so that the scene load on game over has a target.
        Engine.Scenes["ResultScene"] = () => { };
        GameManager_Logic game = Play();
        Player_Logic player = Player;
        // A second manager type with its own menu is added to check that it also reacts to game
        // over.
        GameManger_Logic_OT other = Add<GameManger_Logic_OT>("OT");
        other.GAMEOVERMENU_OBJ = new GameObject("OTMenu");
        // The OT menu stays hidden through the countdown.
        Engine.Run(4.2f, 0.1f);
        Assert.False(other.GAMEOVERMENU_OBJ.activeSelf);
        // Either cause, lives at 0 or the timer at 0, must end the game on the next frame. The
        // flag is set, both menus show, the player is disabled and the result scene is loaded.
        if (livesRunOut)
        {
            player.PlayerLife = 0;
        }
        else
        {
            game.TimerNum = 0;
        }
        Engine.Frame(0.1f);
        Assert.True(game.IsGameOver && other.GAMEOVERMENU_OBJ.activeSelf);
        Assert.False(player.enabled);
        Assert.Equal("ResultScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J9_PlayerMoves()
    {
        Play();
        Player_Logic player = Player;
        // With JumpPower 100, a grounded jump is expected to give a vertical speed of 10.
        player.JumpPower = 100;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        Engine.Run(4.2f, 0.1f);
        Engine.Key(KeyCode.A, true);
        Engine.Frame(0.1f);
        // Holding A gives an x velocity of -1, flips localScale.x to -1 and sets isRun.
        Assert.Equal((-1f, -1f, true), (body.velocity.x, player.transform.localScale.x, animator.GetBool("isRun")));
        Engine.Key(KeyCode.A, false);
        Engine.Key(KeyCode.D, true);
        Engine.Frame(0.1f);
        Assert.Equal((1f, 1f), (body.velocity.x, player.transform.localScale.x));
        Engine.Key(KeyCode.D, false);
        // A jump before any ground contact leaves the vertical speed at 0.
        Jump();
        Assert.Equal(0f, body.velocity.y);
        // After a collision with Ground, the same jump gives 10.
        Engine.Collide(player.gameObject, Collider("Ground"), true);
        Engine.Frame(0.1f);
        Jump();
        Assert.Equal(10f, body.velocity.y, 4);
        // Apart from the countdown sounds, only SE2 plays, once, for the jump that succeeded.
        Assert.Equal(new[] { "SE2" }, Sounds.Where(name => name != "SE4" && name != "SE5"));
        Assert.False(animator.GetBool("isRun"));
        // Entering a GravityChanger trigger sets GravityIsUpside, flips localScale.y to -1 and
        // sets gravityScale to -2.
        Engine.Trigger(player.gameObject, Collider("Changer").AddComponent<GravityChanger>().gameObject, true);
        Engine.Frame(0.1f);
        Assert.Equal((true, -1f, -2f), (player.GravityIsUpside, player.transform.localScale.y, body.gravityScale));
        // A jump while gravity is flipped gives no vertical speed here.
        Jump();
        Assert.Equal(0f, body.velocity.y, 4);
        // An NT_TEST trigger sets gravity back: the flag is cleared, the scale is 1 and
        // gravityScale is 2.
        Engine.Trigger(player.gameObject, Collider("NT").AddComponent<NT_TEST>().gameObject, true);
        Engine.Frame(0.1f);
        Assert.Equal((false, 1f, 2f), (player.GravityIsUpside, player.transform.localScale.y, body.gravityScale));
    }

    /// <summary>
    /// Space is held for exactly one frame and then released, so each call counts as a single
    /// press.
    /// </summary>
    static void Jump()
    {
        Engine.Key(KeyCode.Space, true);
        Engine.Frame(0.1f);
        Engine.Key(KeyCode.Space, false);
    }

    [Fact]
    public void J10_Lives()
    {
        Play();
        Player_Logic player = Player;
        Engine.Run(4.2f, 0.1f);
        // The player first touches a FloorGenerater opening at (3, 4). After the spike hit, the
        // player is moved to (3, 5.5), 1.5 above that opening, and loses one life, going from 3 to
        // 2 and hiding heart H2.
        GameObject opening = Collider("Opening", "FloorGenerater");
        opening.transform.position = new Vector3(3, 4, 0);
        Engine.Trigger(player.gameObject, opening, true);
        GameObject spike = Collider("Spike", "Damage");
        Engine.Trigger(player.gameObject, spike, true);
        // A separate Damage_Logic object also costs the player a life when it touches the spike.
        GameObject feet = Collider("Feet").AddComponent<Damage_Logic>().gameObject;
        Engine.Frame(0.1f);
        Assert.Equal((2, new Vector3(3, 5.5f, 0)), (player.PlayerLife, player.transform.position));
        Assert.Equal("H0H1", string.Concat(new[] { "H0", "H1", "H2" }.Where(name => GameObject.Find(name) != null)));
        Engine.Trigger(feet, spike, true);
        Assert.Equal(1, player.PlayerLife);
        // The hit that brings lives to 0 also disables the collider, the sprite and the physics
        // simulation.
        Engine.Trigger(player.gameObject, spike, true);
        Assert.Equal(0, player.PlayerLife);
        Assert.False(player.GetComponent<CapsuleCollider2D>().enabled || player.GetComponent<SpriteRenderer>().enabled || player.GetComponent<Rigidbody2D>().simulated);
    }

    [Fact]
    public void ChangePlayerLifeStaysWithinZeroToThree()
    {
        // This player has only a collider, with no Play setup, to check that lives stay between 0
        // and 3.
        GameObject player = new GameObject("Player_Square", typeof(CapsuleCollider2D));
        player.tag = "Player";
        Player_Logic life = player.AddComponent<Player_Logic>();
        GameObject cure = Collider("Cure");
        // Setting isDamage to false makes this object a cure; the hurt object keeps the default
        // behaviour.
        Engine.Set(cure.AddComponent<DamageCureOBJ_Logic>(), "isDamage", false);
        GameObject hurt = Collider("Hurt");
        hurt.AddComponent<DamageCureOBJ_Logic>();
        Engine.Trigger(player, cure, true);
        Assert.Equal(3, life.PlayerLife);
        // Four hurts from 3 stop at 0 rather than going below it.
        for (int i = 0; i < 4; i++)
        {
            Engine.Trigger(player, hurt, true);
        }
        Assert.Equal(0, life.PlayerLife);
        Engine.Trigger(player, cure, true);
        Assert.Equal(1, life.PlayerLife);
    }

    [Fact]
    public void J11_Floors()
    {
        GameManager_Logic game = Play();
        // The prefab's FloorHole is at (-1, 0), and its CeilingHole and Opening are both at (2,
        // 3). CeilingHole minus FloorHole is (3, 3), which is the step between successive
        // openings.
        GameObject floor = Engine.Prefab("TestFloor");
        FloorInformation info = floor.AddComponent<FloorInformation>();
        info.FloorHole = Child(floor, "FloorHole", -1, 0).transform;
        info.CeilingHole = Child(floor, "CeilingHole", 2, 3).transform;
        GameObject trigger = Child(floor, "Opening", 2, 3);
        trigger.tag = "FloorGenerater";
        trigger.AddComponent<SpriteRenderer>();
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<FloorGenerater_Logic>();
        FloorGeneraterManager manager = Add<FloorGeneraterManager>("FloorGenrateManager");
        manager.Floor = new[] { floor };
        manager.FloorObjectParent = new GameObject("Floors").transform;
        // After a 0.02 s run the first floor exists and the count reads 0 F.
        Engine.Run(0.02f, 0.01f);
        Assert.Equal("0 F", game.FloorNumText.text);
        for (int i = 0; i < 5; i++)
        {
            GameObject opening = GameObject.Find("Opening");
            Assert.Equal(new Vector3(3 * i + 3, 3 * i + 3, 0), opening.transform.position);
            // Each opening is triggered twice to check that the floor count rises only once per
            // opening; the opening then turns translucent green.
            Engine.Trigger(Player.gameObject, opening, true);
            Engine.Trigger(Player.gameObject, opening, true);
            Assert.Equal(i + 1 + " F", game.FloorNumText.text);
            Assert.Equal(new Color32(0, 255, 0, 125), (Color32)opening.GetComponent<SpriteRenderer>().color);
            // Renaming the crossed opening makes the next Find return the newly spawned floor's
            // opening.
            opening.name = "Crossed";
            Engine.Frame(0.01f);
        }
        // SE4 is the countdown start. The first four floors play SE0, and the fifth plays SE3.
        Assert.Equal(new[] { "SE4", "SE0", "SE0", "SE0", "SE0", "SE3" }, Sounds);
    }

    [Fact]
    public void J11_StageGenerate()
    {
        GameObject next = Engine.Prefab("Stage");
        // With CeilingHoll at (1, 4) and the prefab's FloorHoll at (0, -1), the clone is expected
        // at (1, 3).
        next.AddComponent<StageGenerate_Logic>().FloorHoll = Child(next, "FloorHoll", 0, -1).transform;
        StageGenerate_Logic stage = Collider("First").AddComponent<StageGenerate_Logic>();
        stage.CeilingHoll = Child(stage.gameObject, "CeilingHoll", 1, 4).transform;
        stage.Floor_obj = new[] { next };
        Engine.Frame(0.1f);
        Engine.Trigger(stage.gameObject, Collider("Player"), true);
        GameObject spawned = GameObject.Find("Stage(Clone)");
        Assert.Equal(new Vector3(1, 3, 0), spawned.transform.position);
        spawned.name = "Spawned";
        // A second Player trigger on the same stage spawns no further clone.
        Engine.Trigger(stage.gameObject, Collider("Player"), true);
        Assert.Null(GameObject.Find("Stage(Clone)"));
    }
}
