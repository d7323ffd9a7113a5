/*
 * Checks what the loopback server from GoOnline changes: a banner on the menu and a connected flag
 * in the game while online, and an offer scene between games. Offline tests run with WWW_HOST
 * unset, so neither appears.
 */
using Xunit;

public class OnlineTests : GameTest
{
    [Fact]
    public void OnlineTheGameManagerReportsItAndTheBannerShows()
    {
        GoOnline();
        ToMenu(true);
        // The English banner is 960 by 150 at the top centre.
        Assert.Contains("Button \"\" [gsEnglish] (480, 0, 960, 150)", Run("screen"));
        Assert.True(Play().bIsConnectedToInternet);
    }

    [Fact]
    public void OfflineNeitherReportsItAndNoBannerIsDrawn()
    {
        ToMenu();
        Assert.DoesNotContain("[gsTurkish]", Run("screen"));
        Assert.False(Play().bIsConnectedToInternet);
    }

    [Fact]
    public void AClickOnTheBannerOpensItsPageAndItNeverShowsAgain()
    {
        GoOnline();
        ToMenu();
        Assert.Contains("OpenURL http://www.facebook.com/examplegames", Run("click 960 75"));
        Assert.DoesNotContain("[gsTurkish]", Run("screen"));
        // The preferences file survives the restart, so the dismissed banner stays hidden.
        Example.Start();
        ToMenu();
        Assert.DoesNotContain("[gsTurkish]", Run("screen"));
    }

    void Finish()
    {
        // Takes the remaining key, taps the door and waits out the ending.
        Run("tap " + Key.name, "tap DoorTarget", "wait 3.5");
    }

    [Theory]
    [InlineData("Yes")]
    [InlineData("No")]
    public void AfterAGameOnlineTheOfferIsMadeAndTheAnswerKept(string answer)
    {
        GoOnline();
        ToGame();
        Finish();
        Assert.Equal("IHS_Ad", Scene);
        Assert.Contains("Text \"EVET\"", Run("screen"));
        string opened = Run("tap " + answer, "wait 0.1");
        // Only Yes opens the store page.
        Assert.Equal(answer == "Yes", opened.Contains("OpenURL https://apps.example/android/horror-stories"));
        Assert.Equal("Game", Scene);
        Finish();
        // The second game in the same run ends with the Turkish message instead of the offer.
        Assert.Contains("\"Özgürsün artık.", Run("screen"));
    }
}
