/*
 * Checks visual and world scripts frame by frame: fades and a cycling title colour, camera zoom
 * with a scaled background, a wall that follows the player, an object switched on by height,
 * render logging, the slider knob, random spawners and logged arithmetic. Private fields are set
 * through Engine.Set, Debug.Log output is caught with Logged, and spawned copies are found by
 * their (Clone) names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Host
{
    /// <summary>
    /// The fader sits on the same object as the Image, so its alpha is what the test reads.
    /// </summary>
    static Image Fader(bool fadeIn)
    {
        Image panel = Add<Image>("Panel");
        FadeManager_Logic fade = panel.gameObject.AddComponent<FadeManager_Logic>();
        Engine.Set(fade, "isFadeIn", fadeIn);
        Engine.Set(fade, "ChangeAmount", 0.25f);
        return panel;
    }

    [Fact]
    public void J16_Effects()
    {
        Image fadeIn = Fader(true);
        Image fadeOut = Fader(false);
        GamingColor_Logic gaming = Add<GamingColor_Logic>("Title");
        gaming.text = Add<Text>("TitleText");
        gaming.Smooth = 0.25f;
        List<float> hues = new List<float>();
        for (int i = 0; i < 5; i++)
        {
            Engine.Frame(0.1f);
            // The hue moves by Smooth (0.25) each frame and wraps from 1 to 0: 0.25, 0.5, 0.75, 0,
            // 0.25. A hue of 0.25 at full saturation and value is RGB (0.5, 1, 0).
            hues.Add(gaming.HSV_Hue);
        }
        // After five frames, the fade-in is at alpha 0 and the fade-out at alpha 1, with neither
        // going past.
        Assert.Equal((0f, 1f), (fadeIn.color.a, fadeOut.color.a));
        Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 0f, 0.25f }, hues);
        Assert.Equal(new Color(0.5f, 1, 0, 1), gaming.text.color);
    }

    [Fact]
    public void J17_CameraZoom()
    {
        Camera camera = Add<Camera>("Camera");
        camera.transform.position = new Vector3(2, 3, -10);
        PlayerCamera_Logic zoom = camera.gameObject.AddComponent<PlayerCamera_Logic>();
        // The points (5, 1) and (10, 2) both fit scale = size / 5.
        zoom.Points = new[] { new Vector2(5, 1), new Vector2(10, 2) };
        zoom.Background = new GameObject("Background");
        zoom.Background.transform.position = new Vector3(0, 0, 5);
        zoom.MaxSize = 6;
        zoom.MinSize = 4;
        // The background takes the camera's x and y but keeps its own z of 5, at scale 1.
        Engine.Frame(0.1f);
        Assert.Equal((new Vector3(2, 3, 5), 1f), (zoom.Background.transform.position, zoom.Background.transform.localScale.x));
        List<float> sizes = new List<float>();
        // From a starting size of 5, each wheel step changes the size by 1. Two steps of -1 stop
        // at MaxSize 6, and three steps of +1 give 5, 4 and then 4 at MinSize.
        foreach (float wheel in new[] { -1f, -1f, 1f, 1f, 1f })
        {
            Engine.Axis("Mouse ScrollWheel", wheel);
            Engine.Frame(0.1f);
            sizes.Add(camera.orthographicSize);
        }
        Engine.Axis("Mouse ScrollWheel", 0);
        Assert.Equal(new[] { 6f, 6f, 5f, 4f, 4f }, sizes);
        // At size 4 the background scale is 4 / 5 = 0.8.
        Assert.Equal(0.8f, zoom.Background.transform.localScale.x, 4);
    }

    [Fact]
    public void J17_World()
    {
        GameObject player = new GameObject("Player_Square");
        player.transform.position = new Vector3(0, 7, 0);
        // The wall keeps its x of -4 and takes the player's y of 7.
        SideWall_Logic wall = Add<SideWall_Logic>("Wall");
        wall.transform.position = new Vector3(-4, 0, 0);
        wall.Player = player.transform;
        GameObject heavy = new GameObject("Heavy");
        WeightReduction_Logic far = Add<WeightReduction_Logic>("Far");
        // With the player at y 7, Heavy stays inactive; at y 8 it is switched on.
        far.transform.position = new Vector3(0, 38, 0);
        Engine.Set(far, "WeightReduction_Object", heavy);
        Camera camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        Add<IsRendered>("Seen");
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(-4, 7, 0), wall.transform.position);
        Assert.False(heavy.activeSelf);
        player.transform.position = new Vector3(0, 8, 0);
        // Being rendered by the main camera makes IsRendered log its message; the next frame, with
        // no render, logs nothing at all.
        string seen = Logged(() =>
        {
            Engine.Render(camera);
            Engine.Frame(0.1f);
        });
        Assert.True(heavy.activeSelf);
        Assert.Contains("カメラに映ってるよ！", seen);
        Assert.Equal("", Logged(() => Engine.Frame(0.1f)));
    }

    [Fact]
    public void J26_SliderKnob()
    {
        Camera camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        NTSlider_Logic knob = Add<NTSlider_Logic>("Knob");
        knob.StartPosition = new GameObject("Start").transform;
        knob.EndPosition = new GameObject("End").transform;
        // Start is at the origin and End at (4, 2), so the rail runs along y = x / 2. The knob at
        // (1, 5) snaps onto it at (1, 0.5), and the rail sits at the midpoint (2, 1), turned to
        // atan2(2, 4).
        knob.EndPosition.position = new Vector3(4, 2, 0);
        knob.SliderRail = new GameObject("Rail");
        knob.transform.position = new Vector3(1, 5, 0);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(1, 0.5f, 0), knob.transform.position);
        Assert.Equal((new Vector3(2, 1, 0), Mathf.Atan2(2, 4) * Mathf.Rad2Deg), (knob.SliderRail.transform.position, Angle(knob.SliderRail.transform)));
        // The pointer is placed 0.5 right of the knob when it is pressed.
        Engine.Pointer(camera.WorldToScreenPoint(new Vector3(1.5f, 0.5f, 0)));
        knob.gameObject.SendMessage("OnMouseDown");
        foreach (float x in new[] { 3f, 5f })
        {
            // Drag points are at y 9, far off the rail, yet the knob ends on the rail line at (3,
            // 1.5).
            Engine.Pointer(camera.WorldToScreenPoint(new Vector3(x + 0.5f, 9, 0)));
            knob.gameObject.SendMessage("OnMouseDrag");
            Engine.Frame(0.1f);
        }
        Assert.Equal(new Vector3(3, 1.5f, 0), knob.transform.position);
    }

    /// <summary>
    /// The object's right vector gives its z rotation in degrees.
    /// </summary>
    static float Angle(Transform t)
    {
        Vector3 right = t.right;
        return Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg;
    }

    [Fact]
    public void J27_Spawners()
    {
        // BoxController spawns nothing in the first 1 s of 0.25 s frames and one box on the next
        // frame, within -5 to 5 on every axis.
        Engine.Prefab("Box");
        Add<BoxController>("Boxes");
        Engine.Run(1, 0.25f);
        Assert.Equal(0, Take("Box(Clone)"));
        Engine.Frame(0.25f);
        GameObject box = GameObject.Find("Box(Clone)");
        Assert.True(new[] { box.transform.position.x, box.transform.position.y, box.transform.position.z }.All(v => v >= -5 && v <= 5));
        GrassGenerater grass = Add<GrassGenerater>("Grass");
        grass.transform.position = new Vector3(10, 20, 0);
        // Grass spawns five clones, either Weed or Flower, as children. Each sits at a
        // whole-number x from 6 to 14 and a y from 15 to 25 around the spawner at (10, 20).
        Engine.Set(grass, "Grass", new[] { Engine.Prefab("Weed"), Engine.Prefab("Flower") });
        Engine.Frame(0.1f);
        List<GameObject> tufts = new List<GameObject>();
        // Renaming each find to Taken lets the loop collect every clone of either name.
        for (GameObject go; (go = GameObject.Find("Weed(Clone)") ?? GameObject.Find("Flower(Clone)")) != null; go.name = "Taken")
        {
            tufts.Add(go);
        }
        Assert.Equal(5, tufts.Count);
        Assert.All(tufts, t => Assert.Same(grass.transform, t.transform.parent));
        Assert.All(tufts, t => Assert.True(t.transform.position.x % 1 == 0 && t.transform.position.x >= 6 && t.transform.position.x <= 14 && t.transform.position.y >= 15 && t.transform.position.y <= 25));
    }

    [Fact]
    public void J28_TestLogs()
    {
        Add<NT_TEST_01>("Test");
        string log = Logged(() => Engine.Frame(0.1f));
        // The four results fit a = 10 and b = 20, so a / b = 0 comes from integer division.
        Assert.Contains("a + b = 30\na - b = -10\na * b = 200\na / b = 0\n", log);
    }
}
