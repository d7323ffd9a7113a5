/*
 * Walks the menu scenes through the command host: the splash fade, the language and control
 * choice, the main menu's Play, Credits, Options, Support and Quit pages, and the back paths
 * between them. Several tests rewrite or read the preferences file named by PLAYERPREFS. They call
 * Example.Start again to check what a new start reads back from it.
 */
using System.IO;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashFadesInStaysFadesOutThenLoadsLanguageAndInput()
    {
        SpriteRenderer sr = Find<SpriteRenderer>();
        Run("wait 0.5");
        // Times add up: 0.5 s is mid fade-in, 2.5 s fully shown (up to 1.03 for overshoot), 3.7 s
        // fading out, 4.1 s the next scene.
        Assert.InRange(sr.color.a, 0.4f, 0.6f);
        Run("wait 2");
        Assert.InRange(sr.color.a, 1f, 1.03f);
        Run("wait 1.2");
        Assert.InRange(sr.color.a, 0.2f, 0.9f);
        Run("wait 0.4");
        Assert.Equal("LanguageAndInput", Scene);
    }

    [Fact]
    public void AKeySkipsTheSplashOnlyAfterTheFadeIn()
    {
        Run("key Space", "wait 0.5", "key Space");
        Assert.Equal("Splash", Scene);
        // Keys at 0 and 0.5 s are ignored and one at 1.1 s skips, so the fade-in ends between
        // those times.
        Run("wait 0.6", "key Space");
        Assert.Equal("LanguageAndInput", Scene);
    }

    [Fact]
    public void TheSavedLanguageIsReadAtTheStart()
    {
        Assert.Equal(A_Language.Language.TURKISH, A_Language.language);
        A_Language.language = A_Language.Language.ENGLISH;
        // Preferences are lines of key, tab, value; an unknown language leaves the static value as
        // it was.
        File.WriteAllText(System.Environment.GetEnvironmentVariable("PLAYERPREFS"), "Language\tKLINGON\n");
        Example.Start();
        Assert.Equal(A_Language.Language.ENGLISH, A_Language.language);
    }

    [Fact]
    public void TheChosenLanguageAndControlsAreSavedAndKeptOnTheNextStart()
    {
        // 1281 819 is the English flag and 960 837 the keyboard scheme, saved as MobileControls 0.
        Assert.Contains("\"Touch screen\"", Run("wait 4.1", "click 1281 819", "screen"));
        Assert.Contains("\"Play\"", Run("click 960 837", "screen"));
        Assert.Contains("Language\tENGLISH", Prefs);
        Assert.Contains("MobileControls\t0", Prefs);
        // The static is reset so that only the saved preference can bring English back.
        A_Language.language = A_Language.Language.TURKISH;
        Example.Start();
        Assert.Equal(A_Language.Language.ENGLISH, A_Language.language);
        // ToMenu's defaults pick Turkish and touch, which overwrites both saved values.
        ToMenu();
        Assert.Contains("\"Yapımcı\"", Run("screen"));
        Assert.Contains("MobileControls\t1", Prefs);
    }

    [Fact]
    public void PlayLeadsThroughFiveInstructionsToTheGame()
    {
        ToMenu(true);
        Assert.Contains("\"You are trapped", Run("click 440 684", "screen"));
        Assert.Contains("\"If you kill an innocent", Run("click 1390 988", "click 1390 988", "click 1390 988", "click 1390 988", "screen"));
        Assert.DoesNotContain("\"Next\"", Run("screen"));
        Run("click 1730 988");
        // The LOADING label was drawn during the click even though Game is active straight after.
        Assert.Contains("Label \"LOADING\"", string.Join("\n", EngineHost.drawn));
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void CreditsShowAThenBThenTheMainPage()
    {
        ToMenu();
        // Clicks at the centre go through the two credit pages and back to the main page.
        Assert.Contains("PROGRAMMING", Run("click 440 867", "screen"));
        Assert.Contains("DESIGN", Run("click 960 500", "screen"));
        Assert.Contains("\"Oyna\"", Run("click 960 500", "screen"));
    }

    [Fact]
    public void AnOptionsToggleIsSavedAppliedAndReadByTheNextScene()
    {
        ToMenu(true);
        NoiseAndScratches noise = Find<NoiseAndScratches>();
        Assert.True(noise.enabled);
        Assert.Contains("\"Noise: ON\"", Run("click 440 970", "screen"));
        Assert.Contains("\"Noise: OFF\"", Run("click 1480 165", "screen"));
        Assert.False(noise.enabled);
        Assert.Contains("Noise\t0", Prefs);
        // Escape twice leads back to LanguageAndInput, whose new noise effect reads the saved 0
        // and starts disabled.
        Run("key Escape", "wait 0.3", "key Escape", "wait 0.1");
        Assert.Equal("LanguageAndInput", Scene);
        Assert.False(Find<NoiseAndScratches>().enabled);
    }

    [Fact]
    public void TheSupportPageOpensTheWebsiteAndTheMail()
    {
        ToMenu();
        string opened = Run("click 440 1012", "click 960 647", "click 960 808");
        Assert.Contains("OpenURL http://devteam.example", opened);
        Assert.Contains("OpenURL mailto://contact@devteam.example", opened);
    }

    [Fact]
    public void BackButtonsAndEscapeStepBack()
    {
        ToMenu();
        Assert.Contains("\"Oyna\"", Run("click 440 1012", "click 84 84", "screen"));
        Assert.Contains("\"Oyna\"", Run("click 440 684", "wait 0.3", "key Escape", "screen"));
        Assert.Contains("\"Oyna\"", Run("click 440 970", "wait 0.3", "key Escape", "screen"));
        Run("click 84 84");
        Assert.Equal("LanguageAndInput", Scene);
        // After the Turkish flag, Escape returns to the flag choice with its button drawn again.
        Assert.Contains("[gsFlagTurkish] (420, 670, 500, 298)", Run("click 639 819", "wait 0.3", "key Escape", "screen"));
        Run("wait 0.3", "key Escape");
        // Escape on the flag page ends the program.
        Assert.True(EngineHost.bQuit);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        ToMenu();
        Assert.Contains("Quit", Run("click 440 1054"));
        Assert.True(EngineHost.bQuit);
        Example.Start();
        Run("wait 4.1", "click 84 84");
        // The back button on the flag page also ends the program.
        Assert.True(EngineHost.bQuit);
    }
}
