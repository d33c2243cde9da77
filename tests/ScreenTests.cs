/*
 * Checks the in-match screens: pause, the quit prompt from Escape and from its button, the sound
 * buttons, and the stadium's moving scenery. Pausing and quitting are judged by Time.timeScale, by
 * a frozen clock and ball, and by LevelManager.isScreen, a static that Play.Restart clears between
 * tests.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Match
{
    [Fact]
    public void PauseFreezesTheClockAndTheBallUntilPlay()
    {
        Start(1);
        Host.Wait(1f);
        // The kick comes by hand 2.5 s after load, and the pause 1.5 s into the flight, so the
        // ball is in the air when frozen.
        Host.Key(KeyCode.Space, 0.1f);
        Host.Wait(1.5f);
        Host.Click("pauseButton");
        Assert.True(Active("pauseScreen"));
        string clock = Text("timeGUI");
        Vector3 ball = Kicker.rugbyBall.transform.position;
        // Over 2 s of pause, neither the clock text nor the ball's z may change.
        Host.Wait(2f);
        Assert.Equal(clock, Text("timeGUI"));
        Assert.Equal(ball.z, Kicker.rugbyBall.transform.position.z);
        Host.Click("pausePlayButton");
        Host.Wait(0.2f);
        Assert.False(Active("pauseScreen"));
        Assert.False(LevelManager.isScreen);
        Assert.True(Kicker.rugbyBall.transform.position.z > ball.z);
    }

    [Fact]
    public void EscapeAsksToQuitButNotOverTheInstructions()
    {
        Start(1);
        Host.Click("instructionButton");
        Assert.True(Active("instructionScreen"));
        Host.Key(KeyCode.Escape, 0.1f);
        // Escape is ignored while the instruction screen is open.
        Assert.False(Active("quitScreen"));
        Host.Click("instructionPlayButton");
        Host.Wait(0.2f);
        Assert.False(Active("instructionScreen"));
        Host.Key(KeyCode.Escape, 0.1f);
        Assert.True(Active("quitScreen"));
        // The quit prompt stops time, and No sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Host.Click("quitNoButton");
        Host.Wait(0.2f);
        Assert.False(Active("quitScreen"));
        Assert.Equal(1f, Time.timeScale);
        Host.Click("quitButton");
        Assert.Equal(0f, Time.timeScale);
        Host.Click("quitYesButton");
        Assert.Contains("scene 1", Printed);
        // Yes returns to scene 1 with time running again, and the follow-up match checks that a
        // kick still works after leaving this way.
        Assert.Equal(1f, Time.timeScale);
        Start(1);
        Kick();
        Assert.Contains("sound: kick", Printed);
    }

    [Fact]
    public void SoundButtonsSwapAndStoreTheChoice()
    {
        Start(1);
        Host.Click("soundOnButton");
        // In a match, the sound-on button mutes (Sound 1, volume 0) and hides itself, and the off
        // button reverses both.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Active("soundOnButton"));
        Host.Click("soundOffButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Active("soundOnButton"));
    }

    [Fact]
    public void StadiumFlashesWavesAndDrifts()
    {
        Start(2);
        Transform target = GameObject.Find("target5").transform;
        float x = target.position.x;
        var flags = new System.Collections.Generic.HashSet<string>();
        float clouds = Find<Renderer>("clouds").material.mainTextureOffset.x;
        bool flashed = false;
        // Over 60 steps, the flag must show three textures, a crowd flash must be both enabled and
        // scaled above zero, target5 must move and the clouds' offset must grow.
        for (int i = 0; i < 60; i++)
        {
            Host.Wait(Engine.Step);
            flags.Add(Find<Renderer>("flag").material.mainTexture.name);
            foreach (Transform flash in GameObject.Find("crowd").transform)
                flashed |= flash.GetComponent<MeshRenderer>().enabled && flash.localScale.x > 0f;
        }
        Assert.True(flashed);
        Assert.NotEqual(x, target.position.x);
        Assert.Equal(3, flags.Count);
        Assert.True(Find<Renderer>("clouds").material.mainTextureOffset.x > clouds);
        Kick(wait: 1.8f);
        Transform shadow = Kicker.rugbyBall.transform.FindChild("shadow");
        // 1.8 s into a kick the ball is above ground, while its shadow child stays at y -1.9.
        Assert.Equal(-1.9f, shadow.position.y, 3);
        Assert.True(Kicker.rugbyBall.transform.position.y > 0f);
    }
}
