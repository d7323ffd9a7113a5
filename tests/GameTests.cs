/*
 * Plays the Game scene through the command host. Each test reaches the menu by clicks at fixed
 * screen points, then drives the player with taps, clicks, axes, buttons and waits. It checks both
 * the objects' fields and the text that "screen" prints. Play makes every clown innocent, so a
 * test that wants an attacker sets bIsInnocent back to false and calls
 * AttemptToStartMovingToPlayer itself.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    static string F(float f)
    {
        return f.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TouchPlayReachesTheDoorWithTheKeyAndAClickRestarts()
    {
        CH_GameManager gm = ToGame(true);
        // Takes the digit after "Key" at the start of a line of the object listing; the matching
        // Target has the same digit.
        string n = Regex.Match(Run("objects"), @"^Key(\d) ", RegexOptions.Multiline).Groups[1].Value;
        Run("tap Target" + n, "wait 2.2");
        // Tapping the target walks the player to about one unit from the key, checked to two
        // decimals.
        Assert.Equal(1f, (Find<CH_Player>().transform.position - Key.transform.position).magnitude, 2);
        Assert.Contains("[texKey]", Run("tap Key" + n, "screen"));
        Assert.Contains("\"You are free now.", Run("tap DoorTarget", "wait 3.5", "screen"));
        Run("click 960 540", "wait 0.1");
        CH_GameManager next = Find<CH_GameManager>();
        // The restart builds a new manager with the key not picked and a key object present again.
        Assert.True(next != gm && !next.bIsKeyPicked && Key != null);
    }

    [Fact]
    public void KeyboardPlayWalksPicksTheNearKeyAndShoots()
    {
        CH_GameManager gm = ToGame(true, false);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // The key's position is used as the offset from the player, which holds only while the
        // player starts at the origin.
        Vector3 d = Key.transform.position;
        Run("button Fire1");
        // Fire1 far from the key picks nothing.
        Assert.False(gm.bIsKeyPicked);
        // The axes carry the unit direction toward the key. At the motor's 3 units per second,
        // waiting (distance − 1) / 3 seconds stops about one unit short; for a key 7 units away
        // that is a 2-second wait.
        Run("axis Horizontal " + F(d.x / d.magnitude), "axis Vertical " + F(d.z / d.magnitude),
            "wait " + F((d.magnitude - 1f) / 3f), "axis Horizontal 0", "axis Vertical 0", "button Fire1");
        Assert.True(gm.bIsKeyPicked);
        Assert.Contains("[texCrosshair]", Run("button Fire2", "screen"));
        Assert.Contains("Things those are shot:", Run("button Fire1"));
        // After 0.3 s a second Fire2 stops aiming and the crosshair is gone.
        Assert.DoesNotContain("[texCrosshair]", Run("wait 0.3", "button Fire2", "screen"));
        Run("axis Mouse X 1", "axis Mouse X 0");
        // The 15 degrees are MouseLook's sensitivity of 15 times the axis value of 1.
        Assert.Equal(15f, Find<CH_Player>().transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void AnEvilClownWalksAttacksAndKillsWhileTheMusicSpeedsUp()
    {
        ToMenu(true);
        CH_Music music = Find<CH_Music>();
        CH_GameManager gm = Play();
        // The menu's music object lives on into Game and stays the only instance.
        Assert.Same(music, CH_Music.instance);
        Assert.Single(Object.FindObjectsOfType<CH_Music>());
        CH_Clown clown = gm.clowns[0];
        clown.bIsInnocent = false;
        Assert.True(clown.AttemptToStartMovingToPlayer());
        Run("wait 1");
        Assert.Equal(CH_Clown.State.WALKING, clown.state);
        Assert.InRange(music.audioSource.pitch, 2.5f, 3.1f);
        Run("wait 1");
        Assert.Equal(CH_Clown.State.ATTACKING, clown.state);
        Assert.False(gm.bIsPlayerDead);
        Run("wait 1");
        // Walking after 1 s and attacking after 2 s leaves one more second before the player dies.
        Assert.True(gm.bIsPlayerDead);
        Assert.Contains("[texBlood]", Run("screen"));
        Run("click 960 540", "wait 0.1");
        Assert.Equal("Menu", Scene);
        // The old music object now equals null, as destroyed objects do, while a new instance
        // exists for the menu.
        Assert.True(music == null && CH_Music.instance != null);
    }

    [Fact]
    public void ShootingTheAttackerWithinTheSecondSavesThePlayerAndCalmsTheMusic()
    {
        CH_GameManager gm = ToGame(true);
        CH_Clown clown = gm.clowns[0];
        clown.bIsInnocent = false;
        clown.AttemptToStartMovingToPlayer();
        Run("wait 1.5");
        Assert.Equal(CH_Clown.State.ATTACKING, clown.state);
        float pitch = CH_Music.instance.audioSource.pitch;
        // Puts the second clown further along the view line, behind the attacker; its unchanged
        // state shows the shot stops at the first clown.
        gm.clowns[1].transform.position = new Vector3(0f, 0f, 8f);
        // The button at 1795 955 aims and shows "SHOOT"; a click at 960 981 fires.
        Assert.Contains("\"SHOOT\"", Run("click 1795 955", "screen"));
        Run("click 960 981", "wait 1");
        Assert.Equal(CH_Clown.State.DEAD_STANDING, clown.state);
        Assert.Equal(CH_Clown.State.SITTING_IDLE, gm.clowns[1].state);
        Assert.False(gm.bIsPlayerDead);
        Assert.True(CH_Music.instance.audioSource.pitch < pitch);
    }

    [Fact]
    public void ShootingAnInnocentClownLosesTheGameButAWallStopsTheShot()
    {
        CH_GameManager gm = ToGame(true);
        Transform player = Find<CH_Player>().transform;
        // A yaw of 71.57 degrees (tan ≈ 3) points three units along x for each along z, toward the
        // third clown behind a wall.
        player.localEulerAngles = new Vector3(0f, 71.57f, 0f);
        Run("click 1795 955", "click 960 981", "wait 0.3");
        Assert.Equal(CH_Clown.State.SITTING_IDLE, gm.clowns[2].state);
        // Yaw zero faces the first clown, which is innocent, so shooting it loses the game.
        player.localEulerAngles = Vector3.zero;
        Run("click 960 981");
        Assert.Equal(CH_Clown.State.DEAD_SITTING, gm.clowns[0].state);
        Assert.Contains("\"YOU ARE ONE OF THEM NOW!\"", Run("screen"));
        Run("click 960 540", "wait 0.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void OnlyAnEvilUnseenClownWithinReachAndAClearLineStarts()
    {
        CH_GameManager gm = ToGame();
        Assert.False(gm.clowns[0].AttemptToStartMovingToPlayer());
        foreach (CH_Clown clown in gm.clowns)
        {
            clown.bIsInnocent = false;
        }
        // Evil but behind a wall, the third clown stays put and prints why.
        Assert.False(gm.clowns[2].AttemptToStartMovingToPlayer());
        Assert.Contains("There is Wall between player and Clown3", output.ToString());
        gm.SetClownVisibility(0, true);
        // A clown made visible does not start.
        Assert.False(gm.clowns[0].AttemptToStartMovingToPlayer());
        // Twenty units behind the start puts the player out of the second clown's reach.
        Find<CH_Player>().transform.position = new Vector3(0f, 0f, -20f);
        Assert.False(gm.clowns[1].AttemptToStartMovingToPlayer());
        Run("wait 0.1");
        Assert.DoesNotContain(gm.clowns, c => c.state == CH_Clown.State.WALKING);
    }

    [Fact]
    public void EscapeAndThePauseButtonsPauseAndResume()
    {
        CH_GameManager gm = ToGame(true);
        Assert.Contains("\"Resume\"", Run("key Escape", "screen"));
        Assert.Equal(0f, Time.timeScale);
        // With time stopped, the wait still separates the two presses.
        Run("wait 0.3", "key Escape");
        Assert.Equal(1f, Time.timeScale);
        Run("click 84 84");
        Assert.True(gm.bIsGamePaused);
        Assert.Contains("\"Bloom: ON\"", Run("click 550 605", "screen"));
        Run("click 1480 305");
        // The toggle at 1480 305 turns both bloom effects off together.
        Assert.False(gm.bloom1.enabled || gm.bloom2.enabled);
        Run("click 550 385");
        Assert.False(gm.bIsGamePaused);
        Assert.DoesNotContain("Bloom", Run("screen"));
    }

    [Fact]
    public void ADragTurnsTheView()
    {
        ToGame();
        Run("drag 480 0");
        // A 480-pixel drag turns 90 degrees, 0.1875 degrees per pixel.
        Assert.Equal(90f, Find<CH_Player>().transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void TheFpsCounterShowsTheRateAndScreenshotsAreNumbered()
    {
        ToGame();
        // 50.00 FPS is the rate a 0.02-second frame gives.
        Assert.Contains("\"50.00 FPS 0\"", Run("screen"));
        // Pausing stops scaled time; the six draws after resuming must not show NaN in the
        // counter.
        Assert.DoesNotContain("NaN", Run(new[] { "key Escape", "wait 0.3", "key Escape" }.Concat(Enumerable.Repeat("screen", 6)).ToArray()));
        CH_GameManager.TakeScreenshot();
        CH_GameManager.TakeScreenshot();
        int[] ids = Regex.Matches(output.ToString(), @"^Screenshot 1920x1080_(\d+)\.png", RegexOptions.Multiline)
            .Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        // Screenshot names carry a number that rises by one per call.
        Assert.Equal(ids[0] + 1, ids[1]);
    }
}
