/*
 * Each test builds one object with one component in a throwaway scene, then steps the engine and
 * checks what the component leaves on its sprite, transform or flags. Load clears the engine's
 * error list, registers a scene whose builder captures the built object, loads it and runs one
 * frame before handing the object back. Changes samples a value after each frame and keeps only
 * the transitions. Blink, fade and rotation sequences can then be compared as short arrays,
 * whatever the number of frames each state lasts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The decorations and the components that no scene of this game uses, each in a scene of its own on
/// the engine stand-in's frame loop.
/// </summary>
public class ComponentTests
{
    private static GameObject Load(Func<GameObject> build)
    {
        GameObject built = null;
        // Clearing the error list here lets a test end with Assert.Empty(Engine.Errors) about its
        // own scene alone.
        Engine.Errors.Clear();
        // The builder runs when the scene loads, so built stays null until LoadScene has run.
        Engine.AddScene("Test", () => built = build());
        Engine.LoadScene("Test");
        Engine.Frame();
        return built;
    }

    private static GameObject SpriteObject(string sprite)
    {
        GameObject o = new GameObject(sprite);
        // The sprite is named after the object so a test can tell which sprite a renderer shows by
        // name, e.g. "snowman" against "snowman_white".
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return o;
    }

    /// <summary>The values that read gives over the next frames, each kept when it changes.</summary>
    private static List<T> Changes<T>(Func<T> read, int frames)
    {
        List<T> seen = new List<T>();
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            T value = read();
            // A reading equal to the last kept one is dropped, so per-frame readings red, red,
            // green, green, red come back as red, green, red.
            if (seen.Count == 0 || !seen.Last().Equals(value))
                seen.Add(value);
        }
        return seen;
    }

    [Fact]
    public void BarLineBlinksBetweenSetFlickAndSetStopAndEndsRed()
    {
        barLine line = Load(() => { GameObject o = SpriteObject("line"); o.AddComponent<barLine>(); return o; }).GetComponent<barLine>();
        SpriteRenderer sprite = line.GetComponent<SpriteRenderer>();
        // Before setFlick is called the line already shows red.
        Assert.Equal(Color.red, sprite.color);

        line.setFlick();
        // Over 60 frames after setFlick the colour changes exactly four times, ending on red. Each
        // entry is one stretch of equal readings, not one frame.
        Assert.Equal(new[] { Color.green, Color.red, Color.green, Color.red }, Changes(() => sprite.color, 60));

        line.setStop();
        // Two seconds of game time after setStop the line must sit on red with isChangecolor
        // cleared.
        Engine.Run(2f);
        Assert.Equal(Color.red, sprite.color);
        Assert.False(line.isChangecolor);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScrollPicksItsColourByMultiplierAndFadesToTheEndColourInFiveFrames()
    {
        scroll background = Load(() => { GameObject o = SpriteObject("Stat_Background"); o.AddComponent<scroll>(); return o; }).GetComponent<scroll>();
        SpriteRenderer sprite = background.GetComponent<SpriteRenderer>();
        // These are the colours expected for multipliers 1, 2, 3, 5 and 10, in that order, checked
        // straight after setNoeul without running a frame.
        Color[] expected = { Color.white, Color.green, new Color32(42, 42, 235, 255), new Color32(255, 79, 79, 255), new Color32(255, 0, 255, 255) };
        int[] multipliers = { 1, 2, 3, 5, 10 };
        for (int i = 0; i < multipliers.Length; i++)
        {
            background.setNoeul(multipliers[i]);
            Assert.Equal(expected[i], sprite.color);
        }
        // A multiplier outside the list, 7, is expected to give the same colour as 10.
        background.setNoeul(7);
        Assert.Equal(expected[4], sprite.color);

        // Writing the start and end colours, progress and isChangecolor directly starts a fade.
        // The fade must still be running after frames one to four and finished on the fifth.
        background.startColor = Color.white;
        background.endColor = new Color32(0, 0, 0, 255);
        background.progress = 0;
        background.isChangecolor = true;
        for (int frame = 0; frame < 4; frame++)
        {
            Engine.Frame();
            Assert.True(background.isChangecolor);
        }
        Engine.Frame();
        Assert.False(background.isChangecolor);
        // The comparison goes through Color32 so rounding in the fade's float steps cannot fail
        // it. The next frame checks that the colour stays on the end colour once the fade stops.
        Assert.Equal((Color)background.endColor, (Color)(Color32)sprite.color);
        Engine.Frame();
        Assert.Equal((Color)background.endColor, (Color)(Color32)sprite.color);
    }

    [Fact]
    public void SnowManSwapsToTheWhiteSpriteAndBackEveryThreeTenths()
    {
        SpriteRenderer sprite = Load(() => { GameObject o = SpriteObject("snowman"); o.AddComponent<snowManAni>(); return o; }).GetComponent<SpriteRenderer>();
        // 0.32 rather than 0.3 seconds leaves room for the frame step, so the first swap has
        // surely happened. Each further 0.3 seconds flips the sprite once more.
        Engine.Run(0.32f);
        Assert.Equal("snowman_white", sprite.sprite.name);
        Engine.Run(0.3f);
        Assert.Equal("snowman", sprite.sprite.name);
        Engine.Run(0.3f);
        Assert.Equal("snowman_white", sprite.sprite.name);
    }

    /// <summary>
    /// Reel gives the reel component two icons, "cherry" at index 0 and "seven" at 1, and seven
    /// clips named clip0 to clip6 at volume 1. It clears the recorded sounds so only the test's own
    /// sounds are counted.
    /// </summary>
    private static reelAni Reel(out IconInfo[] icons, out AudioInfo[] sounds)
    {
        reelAni reel = Load(() =>
        {
            GameObject o = SpriteObject("blank");
            o.AddComponent<AudioSource>();
            o.AddComponent<reelAni>();
            return o;
        }).GetComponent<reelAni>();
        icons = new[] { new IconInfo { sprite = new Sprite { name = "cherry" } }, new IconInfo { sprite = new Sprite { name = "seven" } } };
        sounds = Enumerable.Range(0, 7).Select(i => new AudioInfo { audioVolume = 1f, audioClip = new AudioClip { name = "clip" + i } }).ToArray();
        Engine.Sounds.Clear();
        return reel;
    }

    [Fact]
    public void ReelAniFlipsToTheNewIconSimplyOrStagedAndLongRotationKeepsTurning()
    {
        IconInfo[] icons;
        AudioInfo[] sounds;
        reelAni reel = Reel(out icons, out sounds);
        SpriteRenderer sprite = reel.GetComponent<SpriteRenderer>();

        // With both flags true, the sprite still shows "blank" at 0.9 seconds. By 1.1 seconds it
        // has turned to icons[1], "seven", settled with yaw between 345 and 360 degrees, and
        // played clip6 once.
        reel.rotateCommand(1, icons, true, sounds, true);
        Engine.Run(0.9f);
        Assert.Equal("blank", sprite.sprite.name);
        Assert.True(reel.isrotating);
        Engine.Run(0.2f);
        Assert.Equal("seven", sprite.sprite.name);
        Assert.InRange(reel.transform.eulerAngles.y, 345f, 360f);
        Assert.False(reel.isrotating);
        Assert.Equal(new[] { "clip6" }, Engine.Sounds);

        reel.rotateCommand(0, icons, false, sounds, false);
        // With both flags false, the flip passes through yaw 75, 45 and 5 before ending on 180
        // within eight frames. It shows icons[0] and adds no sound, so exactly one sound is
        // recorded.
        Assert.Equal(new[] { 75f, 45f, 5f, 180f }, Changes(() => reel.transform.eulerAngles.y, 8));
        Assert.Equal("cherry", sprite.sprite.name);
        Assert.Equal(180f, reel.transform.eulerAngles.y);
        Assert.False(reel.isrotating);
        Assert.Single(Engine.Sounds);

        // A long rotation adds 5 degrees of yaw each frame and keeps turning. Frame 100 reads 500
        // % 360 = 140, compared to three decimal places.
        reel.longRotateCommand("reel");
        for (int frame = 1; frame <= 100; frame++)
        {
            Engine.Frame();
            Assert.Equal(frame * 5 % 360, reel.transform.eulerAngles.y, 3);
        }
        Assert.True(reel.islongrotating);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CameraOrbitsOnADragKeepsItsHeightAndIgnoresDragsOverTheGui()
    {
        // The GUI root holds one button whose GUITexture covers pixels 0 to 100 on both axes. The
        // camera starts at (0, 2, -10), 10 units from the vertical axis.
        GameObject gui = null;
        cameraViewObject view = Load(() =>
        {
            gui = new GameObject("gui");
            GameObject button = new GameObject("button");
            button.transform.parent = gui.transform;
            button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
            GameObject o = new GameObject("camera");
            o.transform.position = new Vector3(0f, 2f, -10f);
            o.AddComponent<cameraViewObject>().guiObject = gui;
            return o;
        }).GetComponent<cameraViewObject>();
        Transform t = view.transform;

        // The drag starts at (50, 50), inside the button's rectangle, so the camera must not move.
        // Positions are compared as strings so Vector3's rounded formatting absorbs float noise.
        Engine.Drag(0, new Vector3(50f, 50f, 0f), 4f, -10f);
        Engine.Run(1f);
        Assert.Equal(new Vector3(0f, 2f, -10f).ToString(), t.position.ToString());

        // A horizontal drag from (500, 300) must move x off zero while keeping the distance from
        // the vertical axis at 10, both right away and after two more seconds.
        Engine.Drag(0, new Vector3(500f, 300f, 0f), 4f, 0f);
        Engine.Frame();
        Assert.NotEqual(0f, t.position.x);
        Assert.Equal(10f, (float)Math.Sqrt(t.position.x * t.position.x + t.position.z * t.position.z), 3);
        Engine.Run(2f);
        Assert.Equal(10f, (float)Math.Sqrt(t.position.x * t.position.x + t.position.z * t.position.z), 3);
        // The camera faces the axis, so its yaw is atan2(-x, -z) in degrees, shifted into 0 to
        // 360. At the start position (0, -10) this gives atan2(0, 10) = 0.
        float yaw = (float)(Math.Atan2(-t.position.x, -t.position.z) * 180 / Math.PI + 360) % 360;
        Assert.Equal(yaw, t.eulerAngles.y, 2);

        // A vertical drag with index 1 and -500 is expected to raise the height to exactly 5. A
        // drag with index 0 and +500 brings it back to 0.
        Engine.Drag(1, new Vector3(500f, 300f, 0f), 0f, -500f);
        Engine.Run(1f);
        Assert.Equal(5f, t.position.y);
        Engine.Drag(0, new Vector3(500f, 300f, 0f), 0f, 500f);
        Engine.Run(1f);
        Assert.Equal(0f, t.position.y);
    }
}
