using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game as a player runs it: the server stand-in on a free loopback port, the host's scenes pointed
/// at it, fresh PlayerPrefs, and input at the screen positions that the README gives.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly Server Server;

    public Game()
    {
        PlayerPrefs.DeleteAll();
        Engine.HasQuit = false;
        Engine.Errors.Clear();
        Server = new Server(Path.Combine(AppContext.BaseDirectory, "data.json"), FreePort());
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
        Scenes.Register();
    }

    public void Dispose()
    {
        Server.Dispose();
        Assert.Empty(Engine.Errors);
    }

    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Types the id and password into the lobby's fields and clicks the login button.</summary>
    public void LogIn(string id, string password)
    {
        Engine.LoadScene("Lobby");
        Engine.Frame();
        Click(400, 250);
        Type(id);
        Click(400, 300);
        Type(password);
        Click(450, 400);
        Engine.Run(1f);
    }

    /// <summary>Logs in and lets CherryPop load its figures and schedule.</summary>
    public UserData Open(string id, string password)
    {
        LogIn(id, password);
        Assert.Equal("CherryPop", Engine.SceneName);
        return Find<UserData>();
    }

    /// <summary>A click, and the frame after it, which draws what the click changed.</summary>
    public static void Click(float x, float y)
    {
        Engine.Click(x, y);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Type(string text)
    {
        Engine.Type(text);
        Engine.Frame();
    }

    public static void Press(KeyCode key)
    {
        Engine.Press(key);
        Engine.Frame();
    }

    /// <summary>Clicks a sprite button at the centre of where the machine's camera shows it.</summary>
    public static void ClickSprite(GameObject sprite)
    {
        Vector3 point = Find<VegasSlots>().camera.WorldToScreenPoint(sprite.transform.position);
        Click(point.x, Screen.height - point.y);
    }

    public static T Find<T>() where T : Component
    {
        return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    /// <summary>Whether the last OnGUI drew a box or field with this text in it, or this texture.</summary>
    public static bool Shows(string text)
    {
        return Engine.Drawn.Any(d => (d.text != null && d.text.Contains(text)) || d.texture == text);
    }

    /// <summary>Runs frames until the condition holds, for at most that many seconds of game time.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0f; t < seconds; t += Engine.Step)
        {
            if (condition())
                return true;
            Engine.Frame();
        }
        return condition();
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }
}
