using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AfterMatchTests : Match
{
    /// <summary>
    /// Kick() scores with the ball centred; with ballCount then forced to 1, the kick at x = 9 goes
    /// wide and costs the last life, and the 4 s wait lets the another-chance panel appear.
    /// </summary>
    void Lose()
    {
        Start(1);
        Kick();
        Game.ballCount = 1;
        Kick(9f, 26.5f, 2.2f);
        Host.Wait(4f);
    }

    [Fact]
    public void AfterALossTheVideoGivesAnotherChanceWithScoreAndSessionKept()
    {
        Lose();
        Assert.True(Active("anotherChance"));
        Assert.False(Active("gameFinishScreen_1"));
        int mark = Mark;
        Host.Click("watchVideo");
        // Carriage returns are stripped so the two-line expectation also matches where Console
        // writes \r\n.
        Assert.Contains("ad: rewardedVideo\nanalytics: event Reward Video Ad/Completed", Since(mark).Replace("\r", ""));
        Assert.False(Active("anotherChance"));
        Assert.True(Active("HUD") && Active("ball1") && Active("ball2") && Active("ball3"));
        // The video restores all three balls and level 1's clock of 02:30, while the 100 from the
        // earlier goal is kept.
        Assert.Equal(3, Game.ballCount);
        Assert.Equal("02:30", Text("timeGUI"));
        Assert.Equal("100", Text("scoreGUI"));
        Host.Wait(1.5f);
        // The session reads 2/10, not 1/10, because the goal in Lose had already advanced it.
        Assert.Equal("2/10", Text("sessionGUI"));
        Assert.True(Active("Ball"));
        Kick(wait: 1.3f);
        Assert.Contains("sound: kick", Since(mark));
    }

    [Fact]
    public void AfterTheClockRunsOutWithABallWaitingTheNextGoalCountsOnce()
    {
        // Level 3 starts with 30 seconds, so 36 s without a kick runs the clock out while a ball
        // is still waiting.
        Start(3);
        Host.Wait(36f);
        Assert.True(Active("anotherChance"));
        Host.Click("watchVideo");
        Host.Wait(1.5f);
        int score = int.Parse(Text("scoreGUI"));
        Kick(wait: 4f);
        // The goal after the video must add exactly one 100 with a combo of X1, not a doubled
        // count.
        Assert.Equal(score + 100, int.Parse(Text("scoreGUI")));
        Assert.Equal("X1", Text("comboGUI"));
    }

    [Fact]
    public void TheFullVersionOfferIsDeclinedByTheStoreAndCanBeSkipped()
    {
        Lose();
        Host.Click("noThanks");
        Assert.True(Active("fullVersion"));
        Host.Click("buyFullVersion");
        Assert.Contains("purchase: rugbykick.fullversion declined", Printed);
        Assert.True(Active("fullVersion"));
        Assert.Equal(0, PlayerPrefs.GetInt("isFullVersionPurchased"));
        Host.Click("continueFree");
        Assert.False(Active("fullVersion"));
        Assert.True(Active("gameFinishScreen_1"));
    }

    [Fact]
    public void APaidPurchaseIsStoredAndShowsTheFinishScreenOnce()
    {
        Lose();
        Host.Click("noThanks");
        UnityPurchasing.Paid = true;
        Host.Click("buyFullVersion");
        Assert.Equal(1, PlayerPrefs.GetInt("isFullVersionPurchased"));
        Assert.False(Active("fullVersion"));
        Assert.True(Active("gameFinishScreen_1"));
        int mark = Mark;
        // Once the full version is bought, no ad may start: nothing beginning with ad: is printed
        // over 2.5 s, longer than the 2 s the free path waits.
        Host.Wait(2.5f);
        Assert.DoesNotContain("ad:", Since(mark));
    }

    [Fact]
    public void WithTheFullVersionStoredNoThanksGoesStraightToTheFinishScreen()
    {
        // Stored before Lose so the level loads with the purchase already saved, and noThanks then
        // skips the offer.
        PlayerPrefs.SetInt("isFullVersionPurchased", 1);
        Lose();
        Host.Click("noThanks");
        Assert.False(Active("fullVersion"));
        Assert.True(Active("gameFinishScreen_1"));
    }

    [Fact]
    public void TheFinishScreenPlaysAnAdThenContinuesToTheNextLevel()
    {
        Lose();
        Host.Click("noThanks");
        Host.Click("continueFree");
        int mark = Mark;
        // The two waits bracket the ad's start between 1.9 and 2.1 s after continueFree.
        Host.Wait(1.9f);
        Assert.DoesNotContain("ad: video", Since(mark));
        Host.Wait(0.2f);
        Assert.Contains("ad: video", Since(mark));
        Host.Click("continueButton1");
        Assert.Contains("scene 2", Since(mark));
        Assert.Equal(2, RugbyKick.level);
    }

    [Theory]
    [InlineData(3, "continueButton2")]
    [InlineData(1, "menuButton1")]
    public void TheLastLevelsContinueAndTheMenuButtonsGoBackToTheMenu(int level, string button)
    {
        Start(level);
        // Zero seconds ends the match on the next tick, so 3 s brings up the another-chance panel
        // without any kick.
        Game.totalSeconds = 0;
        Host.Wait(3f);
        Host.Click("noThanks");
        Host.Click("continueFree");
        int mark = Mark;
        // Level 3's continue button and level 1's menu button both lead back to scene 1.
        Host.Click(button);
        Assert.Contains("scene 1", Since(mark));
    }

    [Fact]
    public void EachScreenIsLoggedFromTheOneServicesObject()
    {
        Host.Click("Splash");
        Host.Click("Level1");
        Host.Wait(3.2f);
        string printed = Printed.Replace("\r", "");
        Assert.Contains("analytics: screen Splash Screen", printed);
        Assert.Contains("analytics: screen Main Screen", printed);
        Assert.Contains("analytics: screen Gameplay Screen", printed);
        // Equal IndexOf and LastIndexOf mean the session line appears at most once over splash,
        // menu and match; if it is missing, both are -1, so the screen lines above are what show
        // that logging ran.
        Assert.Equal(printed.IndexOf("analytics: session"), printed.LastIndexOf("analytics: session"));
        // Count looks only at active root objects, so a second services object made by a later
        // scene would raise it to 2.
        Assert.Equal(1, Count("_Services"));
    }
}
