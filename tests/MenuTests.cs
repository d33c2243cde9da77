/*
 * Checks the menu reached from the splash: starting a level through the loading screen, level
 * locks read from LevelUnlocked, the info and quit panels, the sound toggle kept across a restart,
 * and the menu's music, analytics and camera. ToMenu stores the unlocked level before the splash
 * click, so the menu reads it on load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    void ToMenu(int levelUnlocked = 0)
    {
        PlayerPrefs.SetInt("LevelUnlocked", levelUnlocked);
        Host.Click("Splash");
    }

    [Fact]
    public void LevelOneShowsTheLoadingScreenThenLoadsTheMatchThreeSecondsLater()
    {
        ToMenu();
        // Set to 3 first, so the final assertion shows that Level1 itself sets the level to 1.
        RugbyKick.level = 3;
        Host.Click("Level1");
        Assert.True(Active("loading"));
        Host.Wait(0.5f);
        // The loading text gains a dot every 0.5 s while the loading texture turns.
        Assert.Equal("LOADING ..", Find<UILabel>("loadingText").text);
        Host.Wait(0.5f);
        Assert.Equal("LOADING ...", Find<UILabel>("loadingText").text);
        Assert.NotEqual(0f, GameObject.Find("loadingTexture").transform.localEulerAngles.z);
        // Scene 2 loads between 2.9 and 3.1 s after the click.
        Host.Wait(1.9f);
        Assert.DoesNotContain("scene 2", Printed);
        Host.Wait(0.2f);
        Assert.Contains("scene 2", Printed);
        Assert.Equal(1, RugbyKick.level);
    }

    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(2, true, true)]
    public void LockedLevelsDoNothingAndUnlockedOnesStart(int unlocked, bool level2, bool level3)
    {
        ToMenu(unlocked);
        Assert.Equal(!level2, GameObject.Find("Level2").transform.FindChild("Lock").gameObject.activeSelf);
        Assert.Equal(!level3, GameObject.Find("Level3").transform.FindChild("Lock").gameObject.activeSelf);
        // Level4 must not start loading, or the loading checks after it would see it.
        Host.Click("Level4");
        Host.Click("Level3");
        Assert.Equal(level3, Active("loading"));
        // Level2 is clicked after Level3, so when both are open the level ends at 2; when level 2
        // is locked, it stays at Restart's 1.
        Host.Click("Level2");
        Assert.Equal(level2, Active("loading"));
        Assert.Equal(level2 ? 2 : 1, RugbyKick.level);
    }

    [Fact]
    public void PanelsOpenAndCloseAndQuitEndsTheGame()
    {
        ToMenu();
        Host.Click("infoButton");
        Assert.True(Active("instructionBg"));
        Host.Click("backButtonClick");
        Assert.False(Active("instructionBg"));
        Host.Click("quitButtonClick");
        Assert.True(Active("quitScreen"));
        Host.Click("quitNoButton");
        Assert.False(Active("quitScreen"));
        Host.Click("quitButtonClick");
        Host.Click("quitYesButton");
        Assert.Contains("quit", Printed);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SoundButtonMutesAndARestartReadsItBack()
    {
        ToMenu();
        Host.Click("soundButton");
        // Sound 1 means muted: the sprite shows sound-off and volume is 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("sound-off", Find<UISprite>("Background").spriteName);
        Assert.Equal(0f, AudioListener.volume);
        // Restart keeps PlayerPrefs, unlike the test constructor, so the muted choice must be read
        // back on the next splash, with nothing starting with sound: printed.
        Restart();
        int mark = Mark;
        Host.Click("Splash");
        Assert.Equal("sound-off", Find<UISprite>("Background").spriteName);
        Assert.DoesNotContain("sound:", Since(mark));
        Host.Click("soundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("sound-on", Find<UISprite>("Background").spriteName);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void PlayStartsTheMatchThroughTheLoadingScreen()
    {
        ToMenu();
        // Opening options and instructions must not start loading; only playButton does.
        Host.Click("optionButton");
        Host.Click("instructionButton");
        Assert.False(Active("loading"));
        Host.Click("playButton");
        Assert.True(Active("loading"));
        Host.Wait(3.1f);
        Assert.Contains("scene 2", Printed);
    }

    [Fact]
    public void MenuPlaysMusicLogsScreenAndLevelsTheCamera()
    {
        ToMenu();
        Assert.Contains("analytics: screen Main Screen", Printed);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.NotNull(camera.GetComponent<CameraMovement>());
        Host.Wait(1f);
        Assert.Contains("sound: menu music", Printed);
        // CameraMovement is on the menu camera at first and gone within 1 s, leaving the camera
        // nearly level and forward of z = -14.
        Assert.Null(camera.GetComponent<CameraMovement>());
        Assert.True(camera.localRotation.x <= 0.1f);
        Assert.Contains("0.25881904", Printed);
        Assert.True(camera.position.z > -14f);
    }
}
