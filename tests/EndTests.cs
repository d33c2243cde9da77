/*
 * Checks the end of a match: the tenth goal that wins a level, failure by losing the last life or
 * by the clock, and level 3's tally. WinWithTheTenthGoal sets sessionCount to 10 after Start, so
 * the straight kick from the centre that follows is the winning goal. Totals are read from
 * GameManager labels and compared with PlayerPrefs, which hold the unlocked level and the best and
 * total scores of each level.
 */
using UnityEngine;
using Xunit;

public class EndTests : Match
{
    void WinWithTheTenthGoal(int level)
    {
        Start(level);
        Game.sessionCount = 10;
        Kick(0f, 26.5f, 3.2f);
        Host.Wait(3.5f);
    }

    [Fact]
    public void TenthGoalCelebratesUnlocksAndShowsTheTotals()
    {
        WinWithTheTenthGoal(1);
        Assert.Contains("sound: great", Printed);
        Assert.Contains("sound: target complete", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlocked"));
        Assert.True(Active("gameFinishScreen_1"));
        Assert.True(Active("finalBall3"));
        // 600 ball bonus with all three balls kept, plus 100 for the one goal.
        Assert.Equal("600", Text("ballBonus"));
        Assert.Equal("100", Text("currentScore"));
        int seconds = Game.totalSeconds;
        Assert.Equal((seconds * 10).ToString(), Text("timeBonus"));
        Assert.Equal($"{seconds / 60:D2}:{seconds % 60:D2}", Text("timeLeft"));
        // The total is ball bonus + current score + time bonus: with 120 seconds left, that is 600
        // + 100 + 1200 = 1900, and timeLeft reads 02:00.
        Assert.Equal((700 + seconds * 10).ToString(), Text("totalScore"));
        Assert.Equal(Text("totalScore"), Text("bestScore"));
        Assert.Equal(700 + seconds * 10, PlayerPrefs.GetInt("bestScore1"));
        // None of HUD, Ball, Player or leftButton may be found active once the finish screen is
        // up.
        Assert.False(Active("HUD") || Active("Ball") || Active("Player") || Active("leftButton"));
    }

    [Theory]
    [InlineData(1, 2, 2)]
    [InlineData(2, 0, 2)]
    public void WinningNeverLocksALevelAgain(int level, int unlockedBefore, int unlockedAfter)
    {
        // Case (2, 0, 2): winning level 2 with nothing unlocked stores 2. Case (1, 2, 2): winning
        // level 1 must leave an existing 2 in place rather than set 1.
        PlayerPrefs.SetInt("LevelUnlocked", unlockedBefore);
        WinWithTheTenthGoal(level);
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelUnlocked"));
    }

    [Fact]
    public void BestScoreIsKeptPerLevelAndOnlyReplacedByAHigherTotal()
    {
        PlayerPrefs.SetInt("bestScore2", 99999);
        PlayerPrefs.SetInt("bestScore1", 5);
        WinWithTheTenthGoal(2);
        // The stored 99999 beats this total, so it is shown and kept; bestScore1 shows another
        // level's key is untouched, while totalScore2 still records this total.
        Assert.Equal("99999", Text("bestScore"));
        Assert.Equal(99999, PlayerPrefs.GetInt("bestScore2"));
        Assert.Equal(5, PlayerPrefs.GetInt("bestScore1"));
        Assert.Equal(Text("totalScore"), PlayerPrefs.GetInt("totalScore2").ToString());
    }

    [Fact]
    public void LosingTheLastLifeFailsTheMatchAndClearsTheField()
    {
        Start(1);
        Game.ballCount = 1;
        // Wide at x = 9 with one ball left; 5.3 s covers the miss and the Fail animation.
        Kick(9f, 26.5f, 5.3f);
        Assert.True(Find<Animation>("Player").IsPlaying("Fail"));
        Assert.Contains("sound: ball lost", Printed);
        Host.Wait(1.5f);
        Assert.Contains("sound: target complete", Printed);
        Assert.False(Active("HUD") || Active("Ball") || Active("Player"));
        Assert.Equal("0", Text("ballBonus"));
        Assert.True(Active("anotherChance"));
    }

    [Fact]
    public void RunningOutOfTimeFailsWithNoTimeBonus()
    {
        Start(1);
        Game.totalSeconds = 1;
        Host.Wait(4f);
        Assert.True(LevelManager.isTimeOver);
        Assert.Contains("sound: target complete", Printed);
        Assert.Equal("0", Text("timeBonus"));
        Assert.Equal("00:00", Text("timeLeft"));
        // 600 = ball bonus 600 + score 0 + time bonus 0, since no goal was scored and no time
        // remained.
        Assert.Equal("600", Text("totalScore"));
    }

    [Fact]
    public void LevelThreeCountsAHundredASession()
    {
        Start(3);
        Kick();
        Game.totalSeconds = 0;
        Host.Wait(3.5f);
        // One goal gives 100, and the counter has moved to session 2; at 100 a session that makes
        // 200, so the total is 100 + 200 = 300, which also becomes bestScore3.
        Assert.Equal("100", Text("currentScoreL3"));
        Assert.Equal("2", Text("sessionL3"));
        Assert.Equal("200", Text("sessionScoreL3"));
        Assert.Equal("300", Text("totalScoreL3"));
        Assert.Equal(300, PlayerPrefs.GetInt("bestScore3"));
        Assert.True(Active("anotherChance"));
    }
}
