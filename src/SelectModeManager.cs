/*
 * Drives the level-select screen. Awake resets the time scale, wires each button to a click
 * handler, applies the saved sound setting and unlocks level buttons up to the saved LevelUnlocked
 * value. A level click stores the level in RugbyKick.level and hands scene index 2 to LoadScene;
 * locked levels ignore the click. The sound button toggles the saved Sound value, which sets both
 * the button sprite and the global volume.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectModeManager : MonoBehaviour
{
    public List<Button> levelButton;

    public UIButton infoButton;
    public UIButton soundButton;
    public UIButton backButtonClick;
    public UIButton quitButtonClick;
    public UIButton quitYesButton;
    public UIButton quitNoButton;
    private UISprite soundButtonSprite;

    public GameObject loading;
    public GameObject instructionBg;
    public GameObject quitScreen;

    void Awake()
    {
        // Sets normal speed whatever scale an earlier scene left.
        Time.timeScale = 1;
        SetUpUI();
        LevelCheck();

        TordeDorAnalytics.Instance.LogCurrentScreen("Main Screen");
    }

    /// <summary>
    /// Zeroes the saved unlock, score and purchase values, so LevelCheck would then unlock only the
    /// first level button.
    /// </summary>
    void ResetPrefs()
    {
        PlayerPrefs.SetInt("LevelUnlocked", 0);
        PlayerPrefs.SetInt("totalScore1", 0);
        PlayerPrefs.SetInt("totalScore2", 0);
        PlayerPrefs.SetInt("totalScore3", 0);
        PlayerPrefs.SetInt("bestScore1", 0);
        PlayerPrefs.SetInt("bestScore2", 0);
        PlayerPrefs.SetInt("bestScore3", 0);
        PlayerPrefs.SetInt("isFullVersionPurchased", 0);
    }

    void SetUpUI()
    {
        UIEventListener.Get(levelButton[0].gameObject).onClick = OnLevel1Click;
        UIEventListener.Get(levelButton[1].gameObject).onClick = OnLevel2Click;
        UIEventListener.Get(levelButton[2].gameObject).onClick = OnLevel3Click;
        UIEventListener.Get(levelButton[3].gameObject).onClick = OnLevel4Click;
        UIEventListener.Get(infoButton.gameObject).onClick = OnInfoButtonClick;
        UIEventListener.Get(soundButton.gameObject).onClick = OnSoundButtonClick;
        UIEventListener.Get(backButtonClick.gameObject).onClick = OnBackButtonClick;
        UIEventListener.Get(quitButtonClick.gameObject).onClick = OnQuitButtonClick;
        UIEventListener.Get(quitYesButton.gameObject).onClick = OnQuitYesButtonClick;
        UIEventListener.Get(quitNoButton.gameObject).onClick = OnQuitNoButtonClick;
        
        // The sprite must be found before CheckSoundAvailibility runs, because that method changes
        // its name.
        soundButtonSprite = soundButton.transform.FindChild("Background").GetComponent<UISprite>();
        CheckSoundAvailibility(false);
    }

    void OnLevel1Click(GameObject g)
    {
        RugbyKick.level = 1;
        LoadScene(2);
    }

    void OnLevel2Click(GameObject g)
    {
        // A locked button does nothing; the check reads the flag that LevelCheck set.
        if (levelButton[1].isUnlocked == true)
        {
            RugbyKick.level = 2;
            LoadScene(2);
        }
        else
        {
            return;
        }
    }

    void OnLevel3Click(GameObject g)
    {
        if (levelButton[2].isUnlocked == true)
        {
            RugbyKick.level = 3;
            LoadScene(2);
        }
        else
        {
            return;
        }
    }

    void OnLevel4Click(GameObject g)
    {

    }

    void OnInfoButtonClick(GameObject g)
    {
        instructionBg.SetActive(true);
    }

    void OnBackButtonClick(GameObject g)
    {
        instructionBg.SetActive(false);
    }

    void OnSoundButtonClick(GameObject g)
    {
        CheckSoundAvailibility(true);
    }

    void OnQuitButtonClick(GameObject g)
    {
        quitScreen.SetActive(true);
    }

    void OnQuitYesButtonClick(GameObject g)
    {

        Application.Quit();
    }

    void OnQuitNoButtonClick(GameObject g)
    {
        quitScreen.SetActive(false);
    }

    void LevelCheck()
    {
        // The loop is inclusive, so LevelUnlocked 0 opens button 0 and LevelUnlocked 1 opens
        // buttons 0 and 1. The list must hold more entries than the saved value, and a missing key
        // reads as 0.
        for (int i = 0; i <= PlayerPrefs.GetInt("LevelUnlocked"); i++)
        {
            levelButton[i].isUnlocked = true;
            levelButton[i].lockImage.SetActive(false);
        }
    }

    void LoadScene(int loadScene)
    {
        // The scene is not loaded here; its index is left in RugbyKick.loadScene and the loading
        // object is shown.
        RugbyKick.loadScene = loadScene;
        loading.SetActive(true);
    }

    /// <summary>
    /// Sound 1 means muted and 0 means on. With changeStatus false the method only matches the
    /// sprite and volume to the saved value; with true it flips the value first. A saved value
    /// other than 0 or 1 leaves the sprite and volume unchanged.
    /// </summary>
    void CheckSoundAvailibility(bool changeStatus)
    {
        int isSound = PlayerPrefs.GetInt("Sound");
        if (isSound == 0)
        {   //mute yok.
            if (changeStatus)
            {
                PlayerPrefs.SetInt("Sound", 1);
                soundButtonSprite.spriteName = "sound-off";
            }
            else
            {
                soundButtonSprite.spriteName = "sound-on";
            }
        }
        else if (isSound == 1)
        {   //mute var.
            if (changeStatus)
            {
                PlayerPrefs.SetInt("Sound", 0);
                soundButtonSprite.spriteName = "sound-on";
            }
            else
            {
                soundButtonSprite.spriteName = "sound-off";
            }
        }

        // The volume is read back from the saved value, so it follows any flip made above.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0f; //mute var
            
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 1f; //mute yok
        }
    }
}
