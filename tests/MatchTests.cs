/*
 * Checks a match from its first seconds: the level's clock and session text, the wind display,
 * camera turns from the arrow buttons, charging and kicking with Space, the arrow button's pressed
 * texture, and a scored goal. Most tests use Match.Start, which sets the level, loads scene 2 and
 * waits 1.5 s until the ball can be kicked. Charge and sprite checks step the host one Engine.Step
 * at a time and sample state after each step.
 */
using UnityEngine;
using Xunit;

public class MatchTests : Match
{
    [Theory]
    [InlineData(1, "02:30", "1/10")]
    [InlineData(2, "03:00", "1/10")]
    [InlineData(3, "00:30", "1")]
    public void MatchStartsWithTheLevelsClockAndTheBallPutDownBeforeAnyKick(int level, string clock, string session)
    {
        // Loads without Start's 1.5 s wait, so the Space press lands while the ball is still being
        // put down; isShoot staying false and the absence of a kick sound show the press was
        // ignored.
        RugbyKick.level = level;
        Host.Load(2);
        Host.Key(KeyCode.Space, 0.1f);
        Assert.False(LevelManager.isShoot);
        Assert.True(Find<Animation>("Player").IsPlaying("PutTheBallDown"));
        Host.Wait(1.4f);
        Assert.Contains("analytics: screen Gameplay Screen", Printed);
        Assert.DoesNotContain("sound: kick", Printed);
        Assert.True(LevelManager.isShoot);
        Assert.Equal(clock, Text("timeGUI"));
        // Level 3 shows a plain session number rather than a count out of 10.
        Assert.Equal(session, Text("sessionGUI"));
        Assert.Equal("0", Text("scoreGUI"));
        Assert.Equal("7.3 m", Text("distanceGUI"));
        Assert.True(Active("ball1") && Active("ball2") && Active("ball3"));
        Host.Wait(1.6f);
        // Three seconds after load, the clock has ticked down from its start value.
        Assert.NotEqual(clock, Text("timeGUI"));
    }

    [Fact]
    public void WindHudShowsTheStrengthAndTurnsTheArrowToItsSide()
    {
        bool left = false, right = false, calm = false;
        // Seeds 0 to 39 are tried until negative, positive and zero wind have each been seen, and
        // each reload takes its wind from the freshly seeded Random.
        for (int seed = 0; seed < 40 && !(left && right && calm); seed++)
        {
            Random.InitState(seed);
            Host.Load(2);
            Host.Wait(0.2f);
            int wind = Kicker.wind;
            Transform arrow = Game.windArrow;
            Assert.Equal(System.Math.Abs(wind).ToString(), Text("windGUI"));
            Assert.Equal(wind != 0, arrow.gameObject.activeSelf);
            // Positive wind turns the arrow to 45 degrees and negative wind to 135, while zero
            // wind hides it.
            if (wind != 0) Assert.Equal(wind > 0 ? 45f : 135f, arrow.localEulerAngles.z, 3);
            left |= wind < 0; right |= wind > 0; calm |= wind == 0;
        }
        Assert.True(left && right && calm);
    }

    [Fact]
    public void ArrowTouchesTurnTheCameraWithinItsLimitsAndTheBallFliesThatWay()
    {
        Start(1);
        Transform camera = GameObject.Find("rugbyCamera").transform;
        Host.Touch("leftButton", 2f);
        Assert.False(Kicker.isRugbyKick);
        // localRotation.y is the quaternion's y, sin(angle / 2), so -0.15 means a turn of about 17
        // degrees after a 2 s hold.
        Assert.InRange(camera.localRotation.y, -0.16f, -0.14f);
        Host.Touch("rightButton", 0.5f);
        // Half a second of right brings the value to about -0.06, near 7 degrees.
        Assert.InRange(camera.localRotation.y, -0.07f, -0.05f);
        Kicker.wind = 0;
        Host.Key(KeyCode.Space, 0.1f);
        Host.Wait(1.3f);
        Assert.True(Kicker.rugbyBall.velocity.x > 0f);
        Host.Touch("rightButton", 0.1f);
        // A right touch after the kick leaves the rotation unchanged.
        Assert.InRange(camera.localRotation.y, -0.07f, -0.05f);
    }

    [Fact]
    public void HoldingSpaceChargesUpAndDownThenTheKickLaunchesTheBall()
    {
        Start(1);
        var bars = new System.Collections.Generic.List<int>();
        // Space stays in HeldKeys across steps, and the index of the active power sprite is
        // sampled after each step.
        Engine.HeldKeys.Add(KeyCode.Space);
        for (int i = 0; i < 70; i++)
        {
            Host.Wait(Engine.Step);
            bars.Add(Kicker.powerSprite.FindIndex(s => s.gameObject.activeSelf));
        }
        Engine.HeldKeys.Remove(KeyCode.Space);
        // The bar climbs to sprite 9 by step 30 and then falls back, sitting between 0 and 4 at
        // step 69 when Space is let go.
        Assert.True(bars[5] < bars[15] && bars[15] < bars[30]);
        Assert.Equal(9, bars[30]);
        Assert.InRange(bars[69], 0, 4);
        Host.Wait(1f);
        // The kick sound arrives between 1 and 1.2 s after release, while KickBall plays.
        Assert.DoesNotContain("sound: kick", Printed);
        Assert.True(Find<Animation>("Player").IsPlaying("KickBall"));
        Host.Wait(0.2f);
        Assert.Contains("sound: kick", Printed);
        Assert.True(Kicker.rugbyBall.velocity.y > 12f && Kicker.rugbyBall.velocity.z > 10f);
        Host.Wait(0.5f);
        // The camera narrows its view during flight, and StopMoveCamera must bring fieldOfView
        // back to 60 within 0.2 s.
        Assert.True(Find<Camera>("rugbyCamera").fieldOfView < 60f);
        Find<CameraManager>("rugbyCamera").StopMoveCamera();
        Host.Wait(0.2f);
        Assert.Equal(60f, Find<Camera>("rugbyCamera").fieldOfView);
    }

    [Fact]
    public void ArrowButtonShowsItsPressedTextureWhileTheMouseDragsOnIt()
    {
        Start(1);
        // (138, 160) lies over leftButton; holding the mouse there swaps its texture, and
        // releasing restores the plain one after one step.
        Engine.MousePosition = new Vector3(138, 160, 0);
        Engine.MouseHeld = true;
        Host.Wait(0.2f);
        Assert.Equal("leftButton pressed", Find<GUITexture>("leftButton").texture.name);
        Engine.MouseHeld = false;
        Host.Wait(Engine.Step);
        Assert.Equal("leftButton", Find<GUITexture>("leftButton").texture.name);
    }

    [Fact]
    public void GoalShattersTheTargetScoresAndBringsTheNextBall()
    {
        Start(1);
        Kick();
        Assert.False(Active("target1"));
        Assert.True(Active("shatteredTarget"));
        // Right after the goal, the combo and score are updated but the session still reads 1/10.
        Assert.Equal("X1", Text("comboGUI"));
        Assert.Equal("100", Text("scoreGUI"));
        Assert.True(Active("GreatShot"));
        Assert.Equal("1/10", Text("sessionGUI"));
        Host.Wait(2f);
        // Two seconds later, six sparks are active root objects and the next ball and target are
        // back.
        Assert.Equal(6, Count("spark"));
        Assert.Equal("2/10", Text("sessionGUI"));
        Assert.True(Active("Ball") && Active("target1"));
        Host.Wait(2.5f);
        // After 2.5 s more, both the shattered target and the sparks are gone.
        Assert.False(Active("shatteredTarget") || Active("spark"));
    }
}
