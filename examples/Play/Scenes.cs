/*
 * Register gives Engine a builder for each scene name. Engine.LoadScene runs the builder while it
 * is building, then fills each behaviour's serialized fields and calls Awake. The builders
 * therefore only create objects and set fields; no script code runs until they return. The small
 * helpers at the end make the placeholder sprites, buttons, text meshes, textures and clips, each
 * named after the field it fills.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The two scenes that the scripts load, "Lobby" and "CherryPop", built in code with only what the
/// scripts look up or bind: placeholder art and clips named after their fields. In CherryPop the camera
/// (on the machine object) looks at the middle row of the reels, 50 pixels to a unit on a 1024 x 600
/// screen; the sprite buttons lie below the reels.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order here is the order of slots.iconInfo. Each name also becomes its sprite's name,
    /// which ShowMachine prints for the reels.
    /// </summary>
    public static readonly string[] Symbols =
    {
        "cherry", "lemon", "watermelon", "jong", "seven", "star", "target",
        "1bar", "2bar", "3bar", "bigseven", "blank", "Jobbar", "37star"
    };

    public static void Register()
    {
        Engine.AddScene("Lobby", BuildLobby);
        Engine.AddScene("CherryPop", BuildCherryPop);
    }

    private static string ServerUrl()
    {
        return Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:5080";
    }

    private static void BuildLobby()
    {
        GameObject owner = new GameObject("Lobby");
        AudioSource audio = owner.AddComponent<AudioSource>();
        Lobby lobby = owner.AddComponent<Lobby>();
        // The background music uses the AudioSource added to the Lobby object itself.
        lobby.bgAudio = audio;
        lobby.backImage = Texture("backImage");
        lobby.loginbackImage = Texture("loginbackImage");
        lobby.loginImage = Texture("loginImage");
        lobby.okImage = Texture("okImage");
        lobby.buttonAudio = Clip("buttonAudio");
        lobby.popStyle = new GUIStyle { name = "popStyle" };
        lobby.server_url = ServerUrl();
    }

    private static void BuildCherryPop()
    {
        // The tag lets the Player object be found by tag as well as by name.
        GameObject player = new GameObject("Player") { tag = "Player" };
        UserData user = player.AddComponent<UserData>();
        user.Credit_Value = Text("Credit_Value");
        user.Gift_Value = Text("Gift_Value");
        user.Device_Value = Text("Device_Value");
        user.Frame_Value = Text("Frame_Value");
        user.Value1 = Text("Value1");
        user.Value2 = Text("Value2");
        user.Value3 = Text("Value3");
        user.Value4 = Text("Value4");
        user.Value5 = Text("Value5");
        user.Value37st = Text("Value37st");
        user.Win = new GameObject("Win");
        user.Win_Value = Text("Win_Value").gameObject;
        // Win_Value is a child of Win, so deactivating Win also hides the value, because Engine
        // works through children when an object goes inactive.
        user.Win_Value.transform.parent = user.Win.transform;
        user.doubleSprite = Text("doubleSprite").gameObject;
        user.spintCtSprite = Text("spintCtSprite").gameObject;
        user.betSprite = Text("betSprite").gameObject;
        user.fevSprite = Text("fevSprite").gameObject;
        // Prefixed clip names keep UserData's two clips, UserData.audioInfo0 and
        // UserData.audioInfo1, apart from the machine's audioInfo0 to audioInfo11.
        user.audioInfo = Audio("UserData.audioInfo", 2);
        // The three lines are 2.6 units apart, and the middle one lies at the camera's height of
        // -0.8.
        user.line1Sprite = Sprite("line1Sprite", -15.8f, 1.8f, 13f, 0.1f);
        user.line2Sprite = Sprite("line2Sprite", -15.8f, -0.8f, 13f, 0.1f);
        user.line3Sprite = Sprite("line3Sprite", -15.8f, -3.4f, 13f, 0.1f);
        user.line1Sprite.AddComponent<barLine>();
        user.line2Sprite.AddComponent<barLine>();
        user.line3Sprite.AddComponent<barLine>();

        GameObject machine = new GameObject("VegasSlots");
        // The camera sits at z -10, in front of the sprites at z 0.
        machine.transform.position = new Vector3(-15.8f, -0.8f, -10f);
        // An orthographic size of 6 shows 12 units of height, so 600 pixels / 12 units gives 50
        // pixels per unit. ShowMachine finds this camera on the machine object.
        machine.AddComponent<Camera>().orthographicSize = 6f;
        machine.AddComponent<AudioSource>();
        VegasSlots slots = machine.AddComponent<VegasSlots>();
        // Placing specialAudio on its own child object keeps its looping AudioSource separate from
        // the machine's own source added above.
        GameObject special = new GameObject("specialAudio");
        special.transform.parent = machine.transform;
        slots.specialAudio = special.AddComponent<AudioSource>();
        slots.specialAudio.clip = Clip("specialAudio");
        slots.specialAudio.loop = true;
        // Stop and Spin share one place. On screen, a button at x -11 and y -5.6 is 4.8 units
        // right of and 4.8 units below the camera, so its centre is near pixel (752, 540) from the
        // top left. Coupon, at x -21, is centred near x 252; Clear, at x -18, is centred near x
        // 402.
        slots.stopButton = Button("Stop", -11f);
        // ShowMachine reads buttonInfo by index, so Spin, Coupon and Clear must stay in this
        // order.
        slots.buttonInfo = new[]
        {
            new ButtonInfo { sprite = Button("Spin", -11f), functionType = ButtonInfo.FunctionType.Spin },
            new ButtonInfo { sprite = Button("Coupon", -21f), functionType = ButtonInfo.FunctionType.Coupon },
            new ButtonInfo { sprite = Button("Clear", -18f), functionType = ButtonInfo.FunctionType.Clear }
        };
        slots.iconInfo = Symbols.Select(name => new IconInfo { Name = name, sprite = new Sprite { name = name } }).ToArray();
        slots.audioInfo = Audio("audioInfo", 12);
        // There is one LineInfo for each of the three line sprites.
        slots.linesInfo = new LinesInfo { lineInfo = new[] { new LineInfo(), new LineInfo(), new LineInfo() } };
        // The reels as the scene saved them; Awake makes them anew.
        slots.reelInfo = Enumerable.Range(0, 4).Select(i => new ReelInfo { reel = new GameObject("Reel " + i) }).ToArray();
        slots.iconSize = 2f;
        slots.spinSpeed = 150f;
        slots.backImage = Texture("backImage");
        slots.couponbackImage = Texture("couponbackImage");
        slots.resetbackImage = Texture("resetbackImage");
        slots.okImage = Texture("okImage");
        slots.cancelImage = Texture("cancelImage");
        slots.InsertCoinImage = Texture("InsertCoinImage");
        slots.popStyle = new GUIStyle { name = "popStyle" };
        slots.server_url = ServerUrl();

        GameObject background = Sprite("Stat_Background", -15.8f, -0.8f, 14f, 9f);
        // Moving the background to z 20 puts it farther from the camera than the z-0 sprites.
        background.transform.position = new Vector3(-15.8f, -0.8f, 20f);
        background.AddComponent<scroll>();
        // At x -24 the snowman is 8.2 units, or 410 pixels, left of centre, which is still inside
        // the 512-pixel half-width.
        Sprite("snowman", -24f, 3.5f, 2f, 2f).AddComponent<snowManAni>();
    }

    private static GameObject Sprite(string name, float x, float y, float width, float height)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        o.transform.position = new Vector3(x, y, 0f);
        // Width and height go into localScale, in world units; z stays 1.
        o.transform.localScale = new Vector3(width, height, 1f);
        return o;
    }

    private static GameObject Button(string name, float x)
    {
        GameObject button = Sprite(name, x, -5.6f, 2f, 1f);
        // The BoxCollider gives the button a surface that can be hit when it is clicked.
        button.AddComponent<BoxCollider>();
        return button;
    }

    private static TextMesh Text(string name)
    {
        // Each field gets a new object of its own, named after the field.
        return new GameObject(name).AddComponent<TextMesh>();
    }

    private static Texture2D Texture(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    private static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    private static AudioInfo[] Audio(string name, int count)
    {
        // This makes count clips named name plus index, each at full volume: Audio("audioInfo",
        // 12) gives audioInfo0 to audioInfo11.
        return Enumerable.Range(0, count)
            .Select(i => new AudioInfo { clipName = name + i, audioVolume = 1f, audioClip = Clip(name + i) })
            .ToArray();
    }
}
