/*
 * Drives the stage gimmick scripts through Engine and checks where they end up. Each test builds
 * objects with the Add, Child and Collider helpers, fills script fields by name with Engine.Set,
 * advances time with Engine.Frame or Engine.Run, and feeds input and contacts through
 * Engine.Button, Engine.Axis, Engine.Trigger and Engine.Collide. Most asserts compare positions,
 * scales, velocities, sprites and active flags exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GimmickTests : Host
{
    // Extends to its top, retracts below zero, waits there, then extends again.
    static void AssertCycles(List<float> values, float top, float bottom)
    {
        // Both checks are exact: the samples must hit top and bottom precisely, and the top must
        // come again after the first bottom, so a single extend and retract fails.
        Assert.Equal((top, bottom), (values.Max(), values.Min()));
        Assert.True(values.LastIndexOf(top) > values.IndexOf(bottom));
    }

    [Fact]
    public void J18_Lances()
    {
        Component[] lances = { Add<LanceLogic_Down>("Down"), Add<LanceLogic_Up>("Up"), Add<LanceLogic_Left>("Left"), Add<LanceLogic_Right>("Right") };
        foreach (Component lance in lances)
        {
            lance.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            Engine.Set(lance, "Range", 1f);
            Engine.Set(lance, "Speed", 0.25f);
            Engine.Set(lance, "WaitTime", 0.3f);
        }
        Transform down = Child(lances[0].gameObject, "DownHead", 0, 0).AddComponent<LanceHeadLogic_Down>().transform;
        down.GetComponent<LanceHeadLogic_Down>().LanceLogic_Down = (LanceLogic_Down)lances[0];
        Transform up = Child(lances[1].gameObject, "UpHead", 0, 0).AddComponent<LanceHeadLogic_Up>().transform;
        up.GetComponent<LanceHeadLogic_Up>().LanceLogic_Up = (LanceLogic_Up)lances[1];
        Transform left = Child(lances[2].gameObject, "LeftHead", 0, 0).AddComponent<LanceheadLogic_Left>().transform;
        left.GetComponent<LanceheadLogic_Left>().LanceLogic_Left = (LanceLogic_Left)lances[2];
        Transform right = Child(lances[3].gameObject, "RightHead", 0, 0).AddComponent<LanceheadLogic_Right>().transform;
        right.GetComponent<LanceheadLogic_Right>().LanceLogic_Right = (LanceLogic_Right)lances[3];
        List<float>[] scales = lances.Select(lance => new List<float>()).ToArray();
        for (int frame = 0; frame < 40; frame++)
        {
            Engine.Frame(0.125f);
            for (int i = 0; i < 4; i++)
            {
                // Vertical lances are sampled on scale y, sideways ones on scale x; 40 frames of
                // 0.125 s cover five seconds.
                scales[i].Add(i < 2 ? lances[i].transform.localScale.y : lances[i].transform.localScale.x);
            }
        }
        foreach (List<float> scale in scales)
        {
            // 1.25 and -0.25 lie 0.25, the Speed value, past Range 1 and past zero.
            AssertCycles(scale, 1.25f, -0.25f);
        }
        // Each head is expected at a fixed offset from its lance's Pos, read here by reflection: a
        // Pos of 1 puts the down head at y 1 and the right head at x 7.7.
        float[] pos = lances.Select(lance => (float)lance.GetType().GetField("Pos").GetValue(lance)).ToArray();
        Assert.Equal(new Vector3(0, 2 - pos[0], 0), down.position);
        Assert.Equal(new Vector3(0, pos[1] - 4.15f, 0), up.position);
        Assert.Equal(new Vector3(13.55f - pos[2], 0, 0), left.position);
        Assert.Equal(new Vector3(pos[3] + 6.7f, 0, 0), right.position);
    }

    [Fact]
    public void J18_NeedleAndGuillotine()
    {
        NTLanceTEST lance = Add<NTLanceTEST>("Lance");
        GameObject needle = Child(lance.gameObject, "Needle", 0, 0);
        GameObject stick = new GameObject("Stick");
        Engine.Set(lance, "Needle", needle);
        Engine.Set(lance, "Stick", stick);
        Engine.Set(lance, "StartPoint", new GameObject("StartPoint"));
        foreach (string field in new[] { "Speed", "WaitTime1", "WaitTime2" })
        {
            Engine.Set(lance, field, 0.25f);
        }
        Engine.Set(lance, "Range", 1f);
        Guillotine_Logic blade = Add<Guillotine_Logic>("Blade");
        blade.CutRange = 0.05f;
        Engine.Set(blade, "StayCount", 0.05f);
        Transform_Needle shaker = Add<Transform_Needle>("Shaker");
        shaker.CounterMax = 4;
        shaker.Move = -0.25f;
        List<float> needleY = new List<float>();
        List<float> bladeY = new List<float>();
        for (int frame = 0; frame < 75; frame++)
        {
            Engine.Frame(0.125f);
            needleY.Add(needle.transform.position.y);
            bladeY.Add(blade.transform.position.y);
            // The stick must sit halfway to the needle with a y scale equal to the needle's
            // distance from zero: a needle at -0.25 puts it at -0.125 with scale 0.25.
            Assert.Equal(((needle.transform.position.y) / 2, Math.Abs(needle.transform.position.y)), (stick.transform.position.y, stick.transform.localScale.y));
        }
        AssertCycles(needleY, 1.25f, -0.25f);
        // The blade gets ranges, not exact values: a peak from 0.48 to 0.53 and a last sample
        // within 0.06 of zero after 9.375 s.
        Assert.InRange(bladeY.Max(), 0.48f, 0.53f);
        Assert.InRange(bladeY.Last(), -0.06f, 0.06f);
        // -0.75 is three Move steps of -0.25.
        Assert.Equal(-0.75f, shaker.transform.position.y);
    }

    [Fact]
    public void J19_Cannons()
    {
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        Shot_Logic_Horizon horizon = Add<Shot_Logic_Horizon>("Horizon");
        horizon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        Shot_Logic_Vertical vertical = Add<Shot_Logic_Vertical>("Vertical");
        vertical.transform.rotation = horizon.transform.rotation;
        foreach (MonoBehaviour cannon in new MonoBehaviour[] { horizon, vertical })
        {
            Engine.Set(cannon, "Obj", bullet);
            Engine.Set(cannon, "ShootSpeed", 10f);
            Engine.Set(cannon, "ShotInterval", 0.25f);
        }
        Engine.Run(0.3f, 0.1f);
        Vector2 shot = GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity;
        // Turned 180 degrees about z, the horizon cannon is expected to shoot along -x; rounding
        // to four places absorbs the float error of that quaternion.
        Assert.Equal((-1f, 0f), ((float)Math.Round(shot.x, 4), (float)Math.Round(shot.y, 4)));
        Assert.Equal(1, Take("Bullet(Clone)"));
        Engine.Run(0.3f, 0.1f);
        Assert.Equal(1, Take("Bullet(Clone)"));
        horizon.enabled = false;
        Camera camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        for (int frame = 0; frame < 3; frame++)
        {
            Engine.Render(camera);
            Engine.Frame(0.1f);
        }
        // Compared exactly: the vertical cannon's shot goes straight up, not turned by the
        // 180-degree rotation, which would give (0, -1).
        Assert.Equal(new Vector2(0, 1), GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1, Take("Bullet(Clone)"));
    }

    [Fact]
    public void J19_DeleteBullet()
    {
        GameObject bullet = Collider("Shot");
        bullet.AddComponent<Delete_Bullet>();
        Engine.Trigger(bullet, Collider("Cannon", "Cannon"), true);
        Engine.Frame(0.1f);
        // The Cannon collider leaves the bullet in place; touching the wall removes it by the next
        // frame.
        Assert.NotNull(GameObject.Find("Shot"));
        Engine.Trigger(bullet, Collider("Wall"), true);
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("Shot"));
    }

    [Fact]
    public void J20_Warp()
    {
        Warp a = Collider("A").AddComponent<Warp>();
        Warp b = Collider("B").AddComponent<Warp>();
        a.transObj = b;
        b.transObj = a;
        b.transform.position = new Vector3(5, 5, 0);
        GameObject clone = Collider("Body");
        // The first Body, which GameObject.Find would return, never touches a warp and must stay
        // put, so the warp has to move the object in the trigger.
        GameObject body = Collider("Body");
        Engine.Frame(0.1f);
        Engine.Trigger(body, a.gameObject, true);
        Assert.Equal((new Vector3(5, 5, 0), new Vector3(0, 0, 0)), (body.transform.position, clone.transform.position));
        Engine.Trigger(body, b.gameObject, true);
        // Arriving inside B must not send the body straight back; leaving B and entering again
        // returns it to A.
        Assert.Equal(new Vector3(5, 5, 0), body.transform.position);
        Engine.Trigger(body, b.gameObject, false);
        Engine.Trigger(body, b.gameObject, true);
        Assert.Equal(new Vector3(0, 0, 0), body.transform.position);
    }

    [Fact]
    public void J21_Switches()
    {
        GameObject door = new GameObject("Door");
        Key_Logic key = Collider("Key").AddComponent<Key_Logic>();
        Engine.Set(key, "GetObj", door);
        Engine.Trigger(key.gameObject, Collider("Player"), true);
        Assert.False(door.activeSelf || key.gameObject.activeSelf);
        Delete_Red red = Add<Delete_Red>("Red");
        Test_Switch test = Add<Test_Switch>("Test");
        Engine.Set(red, "GetObj", door);
        Engine.Set(test, "GetObj", door);
        red.Pushed();
        Assert.True(door.activeSelf);
        red.Pushed();
        Assert.False(door.activeSelf);
        test.Pushed();
        test.Pushed();
        // Delete_Red's pushes flip the door on and off, while two Test_Switch pushes end with it
        // active rather than cancelling out.
        Assert.True(door.activeSelf);
        Size_Change size = Add<Size_Change>("Size");
        List<float> sizes = new List<float>();
        foreach (int button in new[] { 0, 0, 1, 1, 1 })
        {
            Engine.Button(button, true);
            size.Pushed();
            Engine.Button(button, false);
            sizes.Add(size.transform.localScale.x);
        }
        // Scale x starts at 1: two button-0 pushes grow it to 2 and 3, and three button-1 pushes
        // shrink it to 2, then 1, where it stays.
        Assert.Equal(new[] { 2f, 3f, 2f, 1f, 1f }, sizes);
    }

    [Fact]
    public void J22_Ladder()
    {
        GameObject ladder = Collider("Ladder");
        ladder.layer = 8;
        ladder.transform.position = new Vector3(0, 1.5f, 0);
        Collider("Wall").transform.position = new Vector3(0, 0.8f, 0);
        Ladder_Logic climber = new GameObject("Climber", typeof(Rigidbody2D)).AddComponent<Ladder_Logic>();
        climber.distance = 1;
        // The ladder's unit box spans y 1 to 2, so a ray of distance 1 cast up from the origin
        // would meet it at exactly 1; the wall at y 0.8 is on layer 0, outside the mask.
        climber.LadderLayer = 1 << 8;
        climber.Top = new GameObject("Top");
        Rigidbody2D body = climber.GetComponent<Rigidbody2D>();
        Engine.Axis("Vertical", 1);
        Engine.Frame(0.1f);
        // Vertical input 1 gives an upward velocity of 5 with gravity off and Top hidden; input 0
        // then stops the body with gravity still off.
        Assert.Equal((5f, 0f, false), (body.velocity.y, body.gravityScale, climber.Top.activeSelf));
        Engine.Axis("Vertical", 0);
        Engine.Frame(0.1f);
        Assert.Equal((0f, 0f), (body.velocity.y, body.gravityScale));
        // Moved to x 3, the box spans x 2.5 to 3.5, away from x 0, so gravity returns at 2 and Top
        // shows again.
        ladder.transform.position = new Vector3(3, 1.5f, 0);
        Engine.Frame(0.1f);
        Assert.Equal((2f, true), (body.gravityScale, climber.Top.activeSelf));
    }

    [Fact]
    public void J23_MovingFloor()
    {
        Gimmik.Floor floor = new GameObject("Lift", typeof(Rigidbody2D), typeof(BoxCollider2D)).AddComponent<Gimmik.Floor>();
        floor.movePoint = new[] { new GameObject("P0"), new GameObject("P1") };
        floor.movePoint[1].transform.position = new Vector3(1, 0, 0);
        floor.speed = 5;
        GameObject rider = Collider("Rider", "Player");
        rider.transform.position = new Vector3(0, 1, 0);
        Engine.Frame(0.1f);
        Engine.Collide(floor.gameObject, rider, true);
        List<float> xs = new List<float>();
        for (int frame = 0; frame < 7; frame++)
        {
            Engine.Frame(0.1f);
            xs.Add(floor.transform.position.x);
            // Every frame the rider stays half a unit behind the floor's x at y 1, carried along
            // while the contact lasts.
            Assert.Equal(new Vector3(xs.Last() - 0.5f, 1, 0), rider.transform.position);
        }
        // Speed 5 over 0.1 s frames is 0.5 per frame, the step between expected positions; each
        // end point fills two samples in a row.
        Assert.Equal(new[] { 1f, 1f, 0.5f, 0f, 0f, 0.5f, 1f }, xs);
        Engine.Collide(floor.gameObject, rider, false);
        Engine.Run(0.3f, 0.1f);
        Assert.Null(rider.transform.parent);
        // Once the contact ends, the rider must lose its parent and stay at x 0.5 while the floor
        // goes on to x 0.
        Assert.Equal((0f, 0.5f), (floor.transform.position.x, rider.transform.position.x));
    }

    [Fact]
    public void J24_Pins()
    {
        Gimmik.Pin pin = Add<Gimmik.Pin>("Pin");
        Engine.Set(pin, "Y", 2f);
        Engine.Set(pin, "destroytime", 0.5f);
        Pin plain = Add<Pin>("Plain");
        Engine.Frame(0.1f);
        pin.gameObject.SendMessage("OnMouseOver");
        Engine.Button(0, true);
        pin.gameObject.SendMessage("OnMouseOver");
        pin.gameObject.SendMessage("OnMouseOver");
        plain.gameObject.SendMessage("OnMouseOver");
        Engine.Button(0, false);
        // Repeated hovers with button 0 held leave the pin at y 2 rather than adding up.
        Assert.Equal((new Vector3(0, 2, 0), new Vector3(14.49f, 1.5f, 0)), (pin.transform.position, plain.transform.position));
        Engine.Run(0.4f, 0.1f);
        Assert.NotNull(GameObject.Find("Pin"));
        Engine.Frame(0.1f);
        // The pin still exists 0.4 s after the hovers and is gone one frame later, 0.5 s after
        // them, the destroytime value.
        Assert.Null(GameObject.Find("Pin"));
    }

    [Fact]
    public void J25_ClickBlocks()
    {
        GameObject block = new GameObject("Block", typeof(SpriteRenderer));
        Click_Origin origin = block.AddComponent<Click_Origin>();
        GameObject counter = Child(block, "Counter", 0, 0);
        counter.SetActive(false);
        counter.AddComponent<SpriteRenderer>();
        Clicked_Block clicked = counter.AddComponent<Clicked_Block>();
        Sprite[] sprites = { clicked.Count_1 = new Sprite(), clicked.Count_2 = new Sprite(), clicked.Count_3 = new Sprite() };
        Engine.Set(origin, "Child0", counter);
        Engine.Frame(0.5f);
        block.SendMessage("OnMouseDown");
        List<Sprite> shown = new List<Sprite>();
        for (int frame = 0; frame < 5; frame++)
        {
            Engine.Frame(0.5f);
            block.SendMessage("OnMouseDown");
            Assert.False(block.GetComponent<SpriteRenderer>().enabled);
            // Clicking every frame doesn't restart the countdown: the block's renderer stays off
            // and the sprite keeps stepping from Count_3 to Count_1.
            shown.Add(counter.GetComponent<SpriteRenderer>().sprite);
        }
        Engine.Frame(0.5f);
        Assert.Equal(new[] { sprites[2], sprites[1], sprites[1], sprites[0], sprites[0] }, shown);
        Assert.True(block.GetComponent<SpriteRenderer>().enabled);
        Assert.False(counter.activeSelf);

        GameObject fading = Child(block, "Fading", 0, 0);
        fading.SetActive(false);
        fading.AddComponent<SpriteRenderer>();
        Engine.Set(fading.AddComponent<SpriteTransparent>(), "Ren", block.GetComponent<SpriteRenderer>());
        fading.AddComponent<ClickBlock>();
        fading.GetComponent<SpriteRenderer>().material.color = new Color(0, 0, 0, 0);
        block.GetComponent<SpriteRenderer>().enabled = false;
        fading.SetActive(true);
        // Activating the child resets its material to opaque white at once, overwriting the
        // transparent black set just before.
        Assert.Equal(new Color(1, 1, 1, 1), fading.GetComponent<SpriteRenderer>().material.color);
        Engine.Run(2.5f, 0.5f);
        // Five 0.5 s frames lower the SpriteRenderer's alpha by 0.0066 each: 1 - 0.033 = 0.967,
        // compared to four places.
        Assert.Equal(1 - 5 * 0.0066f, fading.GetComponent<SpriteRenderer>().color.a, 4);
        Engine.Frame(0.5f);
        Assert.True(block.GetComponent<SpriteRenderer>().enabled);
        Assert.False(fading.activeSelf);
        fading.SetActive(true);
        Assert.Equal(1f, fading.GetComponent<SpriteRenderer>().color.a);
    }
}
