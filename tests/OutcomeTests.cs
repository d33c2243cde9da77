/*
 * Checks what one kick leads to: combo multipliers and praise, level 3's time reward, the half-way
 * celebration, misses of several kinds and a hit on the post. comboCount and sessionCount are set
 * on GameManager before Kick to reach a case without playing the earlier goals.
 */
using UnityEngine;
using Xunit;

public class OutcomeTests : Match
{
    [Theory]
    [InlineData(1, "X2", "200", "Good")]
    [InlineData(4, "X5", "500", "Excellent")]
    public void ComboMultipliesTheGoalAndPraisesTheSecondAndFifth(int comboBefore, string combo, string score, string praise)
    {
        Start(1);
        // The goal raises the stored combo by one and multiplies 100 by it: 1 gives X2 and 200, 4
        // gives X5 and 500.
        Game.comboCount = comboBefore;
        Kick();
        Assert.Equal(combo, Text("comboGUI"));
        Assert.Equal(score, Text("scoreGUI"));
        Assert.True(Active(praise));
    }

    [Fact]
    public void LevelThreeGoalAddsTenSecondsInsteadOfPraise()
    {
        Start(3);
        Kick(wait: 1.5f);
        int before = Game.totalSeconds;
        Host.Wait(1.7f);
        Assert.Equal("X1", Text("comboGUI"));
        // The goal adds 10 seconds, but the clock keeps running during the 1.7 s wait, so the
        // check allows 8 to 10 more than before.
        Assert.InRange(Game.totalSeconds, before + 8, before + 10);
        Assert.False(Active("GreatShot"));
        Host.Wait(2f);
        Assert.Equal("2", Text("sessionGUI"));
    }

    [Fact]
    public void SixthSessionStartsWithTheHalfWayCelebration()
    {
        Start(1);
        // With 5 sessions done, the goal moves the match to session 6, which opens with the great
        // sound and Hi5 while the ball is held back for about a second.
        Game.sessionCount = 5;
        Kick();
        int mark = Mark;
        Host.Wait(2f);
        Assert.Contains("sound: great", Since(mark));
        Assert.True(Find<Animation>("Player").IsPlaying("Hi5"));
        Assert.False(Active("Ball"));
        Host.Wait(1f);
        Assert.True(Active("Ball"));
        Assert.Equal("6/10", Text("sessionGUI"));
    }

    [Theory]
    [InlineData(1, 9f, 26.5f, "BallLost", true)]
    [InlineData(1, 0f, 8f, "BallLost", true)]
    [InlineData(1, 0f, 17.5f, "NotBad", false)]
    [InlineData(2, 0f, 17.5f, "Missed", true)]
    public void MissesResetTheComboAndCostALifeWhenWideShortOrUnderTheBarAfterLevelOne(int level, float x, float z, string text, bool lifeLost)
    {
        // x = 9 goes wide and z = 8 falls short, and both cost a life; z = 17.5 passes under the
        // bar, which level 1 forgives as NotBad but level 2 counts as Missed with a life lost.
        Start(level);
        Game.comboCount = 2;
        Kick(x, z, 4f);
        Assert.Equal(lifeLost ? 2 : 3, Game.ballCount);
        Assert.Equal(!lifeLost, Active("ball3"));
        Assert.True(Active(text));
        // Any miss clears the combo text and count, and the session does not advance.
        Assert.Equal("", Text("comboGUI"));
        Assert.Equal(0, Game.comboCount);
        Assert.Equal(1, Game.sessionCount);
        Host.Wait(1f);
        Assert.Equal("1/10", Text("sessionGUI"));
    }

    [Fact]
    public void PostSlowsTheBallAndResetsTheComboWithNoLifeLost()
    {
        Start(1);
        Game.comboCount = 2;
        // x = 3 strikes the post: the ball stops near z 43 with drag raised to 1, no life is lost
        // and the same target stays up.
        Kick(3f, 26.5f, 2.8f);
        Assert.InRange(Kicker.rugbyBall.transform.position.z, 42f, 44f);
        Assert.Equal(1f, Kicker.rugbyBall.drag);
        Host.Wait(1f);
        Assert.Equal(3, Game.ballCount);
        Assert.Equal(0, Game.comboCount);
        Assert.True(Active("target1"));
    }
}
