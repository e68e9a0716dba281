/*
 * Main registers the scene builders first, because LoadScene looks a scene up by name. It then
 * loads the lobby and runs one frame before it reads any input. The click, type and key commands
 * only queue input in Engine, then run the single frame in which the scripts see that input. The
 * wait command runs many frames at once, and show only prints. Show reports the last frame's GUI
 * draws, the active text meshes and, through ShowMachine and ShowButton, the slot machine; it then
 * empties the sound list.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's host part for this game: loads "Lobby", then reads commands from standard input, one a
/// line (click X Y, type TEXT, key Escape or Backspace, wait S, show), and runs the frames they take. It ends on
/// Application.Quit or at the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Lobby");
        // This first frame runs Start and OnGUI, so a show before any other command already lists
        // the lobby's GUI.
        Engine.Frame();
        string line;
        // HasQuit is tested before each read, so no further input line is taken once a script has
        // called Application.Quit.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the spaces inside typed text: "type my name"
            // gives the command "type" and the rest "my name". An empty line gives the command "",
            // which prints the help text.
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : string.Empty;
            switch (words[0])
            {
                case "click":
                    string[] xy = rest.Split(' ');
                    // Y counts from the top of the screen, as in the rectangles that show prints;
                    // Engine.Click turns it into Screen.height minus y.
                    Engine.Click(Number(xy[0]), Number(xy[1]));
                    Engine.Frame();
                    break;
                case "type":
                    Engine.Type(rest);
                    Engine.Frame();
                    break;
                case "key":
                    // Enum.Parse is case-sensitive here, so the name must match the KeyCode member
                    // exactly, as in "Escape". Engine.Press also sends Backspace to a focused
                    // field as '\b'.
                    Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                    Engine.Frame();
                    break;
                case "wait":
                    // No extra frame is needed: Run advances game time by 1/35 s per frame without
                    // sleeping, so "wait 1" runs about 35 frames at once.
                    Engine.Run(Number(rest));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: click X Y, type TEXT, key Escape, key Backspace, wait S, show");
                    break;
            }
        }
        if (Engine.HasQuit)
            Console.WriteLine("quit");
    }

    private static float Number(string text)
    {
        // The invariant culture makes "2.5" parse the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GUI.Drawn d in Engine.Drawn)
            Console.WriteLine("  gui " + d.kind + " " + d.rect
                + (d.text != null ? " \"" + d.text.Replace("\r\n", " ").Trim() + "\"" : string.Empty)
                + (d.texture != null ? " texture " + d.texture : string.Empty));
        foreach (GameObject o in Engine.Objects)
        {
            TextMesh text = o.GetComponent<TextMesh>();
            if (text != null)
                Console.WriteLine("  text " + o.name + ": " + text.text);
        }
        // Only the CherryPop scene builds a VegasSlots, so in the lobby no reels or buttons are
        // printed.
        VegasSlots machine = Engine.Objects.Select(o => o.GetComponent<VegasSlots>()).FirstOrDefault(v => v != null);
        if (machine != null)
            ShowMachine(machine);
        Console.WriteLine("  sounds: " + string.Join(", ", Engine.Sounds));
        // Clearing the list makes the next show list only the clips played after this one.
        Engine.Sounds.Clear();
    }

    /// <summary>The reels as they stand in the camera's three rows (the middle one at the camera's
    /// height), then the sprite buttons.</summary>
    private static void ShowMachine(VegasSlots machine)
    {
        Camera camera = machine.GetComponent<Camera>();
        for (int row = 0; row < 3; row++)
        {
            string[] icons = machine.reelInfo.Select(reel =>
            {
                // Row spacing is the height difference between a reel's first two slots. With
                // slots at y 0 and 2 and the camera at y -0.8, rows 0, 1 and 2 look for y 1.2,
                // -0.8 and -2.8.
                float spacing = reel.slotOrder[1].sprite.transform.position.y - reel.slotOrder[0].sprite.transform.position.y;
                float y = camera.transform.position.y + (1 - row) * spacing;
                // The slot nearest the row's height wins, so a reel that is still moving shows
                // whichever icon is closest to that row.
                SlotInfo slot = reel.slotOrder.OrderBy(s => Math.Abs(s.sprite.transform.position.y - y)).First();
                return slot.sprite.GetComponent<SpriteRenderer>().sprite.name;
            }).ToArray();
            Console.WriteLine("  reels " + string.Join(" ", icons));
        }
        ShowButton(camera, "Spin", machine.buttonInfo[0].sprite);
        ShowButton(camera, "Stop", machine.stopButton);
        ShowButton(camera, "Coupon", machine.buttonInfo[1].sprite);
        ShowButton(camera, "Clear", machine.buttonInfo[2].sprite);
    }

    private static void ShowButton(Camera camera, string name, GameObject button)
    {
        Bounds bounds = button.renderer.bounds;
        Vector3 low = camera.WorldToScreenPoint(bounds.center - bounds.extents);
        Vector3 high = camera.WorldToScreenPoint(bounds.center + bounds.extents);
        // Screen y grows upward, so the top edge is Screen.height minus the upper corner. On a
        // 600-pixel screen, a corner at y 100 gives a top of 500, in the same frame that click X Y
        // uses.
        Rect rect = new Rect(low.x, Screen.height - high.y, high.x - low.x, high.y - low.y);
        Console.WriteLine("  button " + name + " " + rect + (button.activeSelf ? " shown" : " hidden")
            + (button.renderer.material.color == Color.gray ? " grey" : string.Empty));
    }
}
