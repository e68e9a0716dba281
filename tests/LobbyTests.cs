/*
 * Each test opens a Game in a using block, so the server is disposed and the engine's error list
 * checked when the block ends. It then drives the Lobby with clicks at fixed screen points and
 * typed text. As in Game.LogIn, (400, 250) focuses the id field, (400, 300) the password field and
 * (450, 400) presses login.
 */
using UnityEngine;
using Xunit;

/// <summary>The Lobby scene: logging in and quitting with the back key.</summary>
public class LobbyTests
{
    [Fact]
    public void LoggingInSavesTheAccountAndLoadsTheMachine()
    {
        using (Game game = new Game())
        {
            game.LogIn("player1", "1234");
            Assert.Equal("CherryPop", Engine.SceneName);
            // A successful login leaves the account's settings in PlayerPrefs: allper "90",
            // section 40, Slot_speed 3, and the device's id and name.
            Assert.Equal("90", PlayerPrefs.GetString("allper"));
            Assert.Equal(40f, PlayerPrefs.GetFloat("section"));
            Assert.Equal(3f, PlayerPrefs.GetFloat("Slot_speed"));
            Assert.Equal("player1", PlayerPrefs.GetString("device_id"));
            Assert.Equal("Machine 01", PlayerPrefs.GetString("device_name"));

            Engine.LoadScene("Lobby");
            Engine.Frame();
            // Returning to the Lobby redraws the saved id in the text field and the password
            // masked, one asterisk per character of "1234".
            Assert.Contains(Engine.Drawn, d => d.kind == "TextField" && d.text == "player1");
            Assert.Contains(Engine.Drawn, d => d.kind == "PasswordField" && d.text == "****");
        }
    }

    [Fact]
    public void AnotherIdClearsTheOldPrefsButKeepsTheDeviceKey()
    {
        using (Game game = new Game())
        {
            game.LogIn("player1", "1234");
            string key = PlayerPrefs.GetString("identify");
            Assert.NotEqual(string.Empty, PlayerPrefs.GetString("lottery_spin_seq"));

            Engine.LoadScene("Lobby");
            Engine.Frame();
            Game.Click(400, 250);
            // Seven backspaces clear "player1" and, below, four clear "1234" before the new values
            // are typed.
            for (int i = 0; i < 7; i++)
                Game.Press(KeyCode.Backspace);
            Game.Type("player2");
            Game.Click(400, 300);
            for (int i = 0; i < 4; i++)
                Game.Press(KeyCode.Backspace);
            Game.Type("5678");
            Game.Click(450, 400);
            Assert.Equal("CherryPop", Engine.SceneName);
            // Logging in with another id empties lottery_spin_seq but keeps the identify key from
            // the first login.
            Assert.Equal(string.Empty, PlayerPrefs.GetString("lottery_spin_seq"));
            Assert.Equal(key, PlayerPrefs.GetString("identify"));
            Assert.Equal("player2", PlayerPrefs.GetString("device_id"));
        }
    }

    [Fact]
    public void AWrongPasswordOrNoServerShowsAPopupThatOkCloses()
    {
        using (Game game = new Game())
        {
            game.LogIn("player1", "9999");
            Assert.Equal("Lobby", Engine.SceneName);
            Assert.True(Game.Shows("로그인 정보가 일치 하지 않습니다."));
            // (517, 200) is the OK button of the popup for a wrong password, and it must close
            // that popup.
            Game.Click(517, 200);
            Assert.False(Game.Shows("로그인 정보가 일치 하지 않습니다."));

            // With the server disposed, the next login press fails to connect. The extra frame
            // lets the failed request come back before the second popup is checked; (517, 330) is
            // its OK.
            game.Server.Dispose();
            Game.Click(450, 400);
            Engine.Frame();
            Assert.True(Game.Shows("네트워크가 원할 하지 않습니다."));
            Game.Click(517, 330);
            Assert.False(Game.Shows("네트워크가 원할 하지 않습니다."));
            Assert.Equal("Lobby", Engine.SceneName);
        }
    }

    [Fact]
    public void AnEmptyFieldOnlyPlaysTheButtonSound()
    {
        using (Game game = new Game())
        {
            // The server is gone and the password field is left empty. Pressing login must play
            // only buttonAudio and never show the network popup.
            game.Server.Dispose();
            Engine.LoadScene("Lobby");
            Engine.Frame();
            Game.Click(400, 250);
            Game.Type("player1");
            Engine.Sounds.Clear();
            Game.Click(450, 400);
            Engine.Run(1f);
            Assert.Equal(new[] { "buttonAudio" }, Engine.Sounds);
            Assert.False(Game.Shows("네트워크가 원할 하지 않습니다."));
        }
    }

    [Fact]
    public void EscapeTwiceQuitsAndTheNoticeGoesAfterThreeSeconds()
    {
        using (new Game())
        {
            const string notice = "! '뒤로' 버튼을 한번더 누르면 종료 됩니다.";
            Engine.LoadScene("Lobby");
            Engine.Frame();
            // One Escape shows the quit notice, which disappears after three seconds without
            // quitting. Two presses in a row then quit.
            Game.Press(KeyCode.Escape);
            Assert.True(Game.Shows(notice));
            Engine.Run(3.1f);
            Assert.False(Game.Shows(notice));
            Assert.False(Engine.HasQuit);

            Game.Press(KeyCode.Escape);
            Game.Press(KeyCode.Escape);
            Assert.True(Engine.HasQuit);
        }
    }
}
