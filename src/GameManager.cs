/*
 * Runs a gameplay round as a chain of coroutines. FirstAnimationController spawns the first ball
 * and then starts GetSession. GetSession sets up each ball, GetNextSession waits for the public
 * isHit flag, ComboCheck scores the kick, and the chain loops back to GetSession or moves to
 * SessionOver. When ballCount reaches zero, the loss path runs GameOver, PlayFailAnimation and
 * ShowScore(false). A finished rewarded ad restarts the round through OnVideoAdFinish, and flags
 * such as isHit and isSessionOver are public and set outside this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public PlayerManager player;
    public TextManager textManager;
    public UIManager uiManager;
    public TimeManager timeManager;
    public GameAudio gameAudio;
    public AdManager adManager;

    public Transform hitArea;

    public UILabel windGUI;
    public UILabel distanceGUI;
    public UILabel timeGUI;
    public UILabel scoreGUI;
    public UILabel sessionGUI;
    public UILabel comboGUI;
    public UILabel ballBonus;
    public UILabel bestScore;
    public UILabel currentScore;
    public UILabel timeBonus;
    public UILabel timeLeft;
    public UILabel totalScore;
    public UILabel bestScoreL3;
    public UILabel currentScoreL3;
    public UILabel sessionL3;
    public UILabel sessionScoreL3;
    public UILabel totalScoreL3;

    /// <summary>
    /// Ball icons indexed by the remaining ball count; GoalMissed hides the one at the new count.
    /// </summary>
    public List<Transform> ballTexture = new List<Transform>();
    /// <summary>
    /// Objects hidden when the score screen opens and shown again after a rewarded ad.
    /// </summary>
    public List<Transform> deactivateList = new List<Transform>();
    /// <summary>
    /// Final-screen ball icons; ShowScore shows the first ballCount of them.
    /// </summary>
    public List<Transform> finalBallTexture = new List<Transform>();

    public Transform windArrow;

    public Transform sparkPrefab;

    /// <summary>
    /// Holds only goal points; the bonuses are added on the score screen.
    /// </summary>
    private Score score = new Score();
    /// <summary>
    /// Seconds used for the time bonus; ComboCheck adds 10 for each time-bonus goal, and ShowScore
    /// pays 10 points per second.
    /// </summary>
    public int totalSeconds = 0;
    public int minutes;
    public int seconds;
    public int sessionCount;
    public int comboCount = 0;
    public int ballCount = 0;
    public bool isHit = false;
    public bool isTimeIncrease;
    public bool isSessionOver = false;
    /// <summary>
    /// Lets the halfway celebration play at most once per round.
    /// </summary>
    bool isHalfWayThrough = false;

    int _bestScore1;
    int _bestScore2;
    int _bestScore3;

    int _totalScore1;
    int _totalScore2;
    int _totalScore3;

    /// <summary>
    /// sparkCount and sparkPosX drive ShowSparks; ComboCheck resets both before each burst.
    /// </summary>
    int sparkCount = 0;

    float sparkPosX = -7;

    void Awake()
    {
        // Starting at zero makes GetSession skip spawning on its first pass.
        player.throwCount = 0;
    }

    void OnEnable()
    {
        // The event is static, so OnDisable removes the handler to keep a disabled manager from
        // being called.
        AdManager.AdFinishEvent += OnVideoAdFinish;
    }

    void OnDisable()
    {
        AdManager.AdFinishEvent -= OnVideoAdFinish;
    }

    void Start()
    {
        uiManager.SetupUI();

        //This is a variable to check when the rugby should stop flying
        isSessionOver = false;

        //sessionCount holds value for number of sessions achived
        sessionCount = 1;

        ballCount = 3;

        StartCoroutine(InitialGUICalculations(LevelManager.startTime));

        StartCoroutine(FirstAnimationController(LevelManager.startTime));

        TordeDorAnalytics.Instance.LogCurrentScreen("Gameplay Screen");
    }


    IEnumerator FirstAnimationController(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The first ball is spawned here, which is why GetSession does not spawn one while
        // throwCount is still zero.
        player.InstantiateRugby();

        GUICalculations();

        // Waits for the ball-placing animation before FirstKick, then for the camera intro before
        // shooting is enabled.
        while (player.player.GetComponent<Animation>().IsPlaying("PutTheBallDown"))
        {
            yield return null;
        }

        player.FirstKick();

        while (player.rugbyCamera.GetComponent<Animation>().IsPlaying("CameraGameStartAnimation"))
        {
            yield return null;
        }

        // A fixed pitch 10 degrees off level once the intro ends.
        player.rugbyCamera.transform.localEulerAngles = new Vector3(350, 0, 0);

        LevelManager.isShoot = true;

        StartCoroutine(GetSession(LevelManager.startTime));

    }

    IEnumerator InitialGUICalculations(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The score reset happens after the start delay, together with the first session label.
        score.CurrentScore = 0;
        scoreGUI.text = score.CurrentScore.ToString();

        //session GUI calculation
        if (RugbyKick.level == 3)
        {
            sessionGUI.text = sessionCount.ToString();
        }
        else
        {
            sessionGUI.text = sessionCount + "/10";
        }


    }

    void GUICalculations()
    {
        if (player.rugbyBall)
        {
            // One decimal place: 23.46 shows as "23.5 m".
            distanceGUI.text = player.distance.ToString("F1") + " m";

            //wind calculation 
            if (player.wind > 0)
            {
                windArrow.gameObject.SetActive(true);
                windGUI.text = player.wind.ToString();
                windArrow.transform.localEulerAngles = new Vector3(0, 0, 45);

            }
            else if (player.wind < 0)
            {
                windArrow.gameObject.SetActive(true);
                windGUI.text = (player.wind / -1).ToString();
                windArrow.transform.localEulerAngles = new Vector3(0, 0, 135);
            }
            else if (player.wind == 0)
            {
                windGUI.text = player.wind.ToString();
                windArrow.gameObject.SetActive(false);
            }

            //session GUI calculation
            if (RugbyKick.level == 3)
            {
                sessionGUI.text = sessionCount.ToString();
            }
            else
            {
                if (isSessionOver == false)
                {
                    sessionGUI.text = sessionCount + "/10";
                }
                else if (isSessionOver == true)
                {
                    sessionGUI.text = "10/10";
                }
            }

        }
    }



    IEnumerator GetSession(float waitTime)
    {
        //waiting for animation to be over
        yield return new WaitForSeconds(waitTime);

        // A ballCount below zero matches neither branch and ends the chain.
        if (ballCount > 0)
        {
            // Skipped on the first pass because FirstAnimationController has already spawned the
            // ball.
            if (player.throwCount > 0)
            {
                // The halfway celebration fires when the sixth session starts, once per round.
                if (sessionCount == 6 && isHalfWayThrough == false)
                {
                    player.HalfWayThrough();
                    isHalfWayThrough = true;
                }

                // Waits for Hi5 so the next ball does not appear during the animation.
                while (player.player.GetComponent<Animation>().IsPlaying("Hi5"))
                {
                    yield return null;
                }


                //instantiating a ball 
                player.InstantiateRugby();


                GUICalculations();
            }

            player.SetPlayerValues();

            //coroutine to wait till the destination point is reached 
            StartCoroutine(GetNextSession(0.1f));
        }
        else if (ballCount == 0)
        {

            player.GameFinished();
            StartCoroutine(GameOver());
        }


    }

    IEnumerator GetNextSession(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Without a ball no hit can come, so the chain stops here.
        if (player.rugbyBall != null)
        {
            // Polls isHit once per frame until other code sets it.
            while (!isHit)
            {
                yield return null;
            }

            // ComboCheck runs after 0.1 s while the next step waits 2 s, so scoring finishes
            // before the next ball.
            StartCoroutine(ComboCheck(0.1f));

            // Once isSessionOver is true, the round ends as a win instead of continuing.
            if (!isSessionOver)
            {
                StartCoroutine(GetSession(2f));
            }
            else if (isSessionOver)
            {
                StartCoroutine(SessionOver(2f));
            }
        }
    }

    void GoalScored()
    {
        // Runs after ComboCheck increments comboCount, so consecutive goals earn 100, 200, 300 and
        // so on.
        score.IncreaseScore(comboCount);
        scoreGUI.text = score.CurrentScore.ToString();
    }

    public void GoalMissed(TextureState textureState)
    {
        // Decrements first, then hides: with 3 balls, the first miss hides index 2 and the third
        // hides index 0.
        ballCount -= 1;

        textManager.PlayTextAnimation(textureState);
        ballTexture[ballCount].gameObject.SetActive(false);

    }



    IEnumerator ComboCheck(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // A non-null currentScorePoint resets the combo; null is treated as a goal.
        if (player.currentScorePoint != null)
        {
            comboCount = 0;
            comboGUI.text = string.Empty;
        }
        else if (player.currentScorePoint == null)
        {
            comboCount = comboCount + 1;
            comboGUI.text = "X" + comboCount;
            // Each goal advances the session count, which drives the halfway check and the level 3
            // session bonus.
            sessionCount = sessionCount + 1;
            sparkCount = 0;
            sparkPosX = -7f;
            StartCoroutine(ShowSparks(0.2f));

            // A time-bonus goal adds 10 seconds and shows no praise text; the flag is cleared
            // either way, so it applies to one goal only.
            if (isTimeIncrease == true)
            {
                totalSeconds = totalSeconds + 10;

            }
            else if (isTimeIncrease == false)
            {
                // Praise texts play only at combo 1, 2 and 5.
                if (comboCount == 1)
                {
                    textManager.PlayTextAnimation(TextureState.GreatShot);
                }
                else if (comboCount == 2)
                {
                    textManager.PlayTextAnimation(TextureState.Good);
                }
                else if (comboCount == 5)
                {
                    textManager.PlayTextAnimation(TextureState.Excellent);
                }

            }

            isTimeIncrease = false;


            GoalScored();

        }
    }

    IEnumerator SessionOver(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        player.GameFinished();

        // Replays the celebration and waits for Hi5 before showing the win score.
        player.HalfWayThrough();

        while (player.player.GetComponent<Animation>().IsPlaying("Hi5"))
        {
            yield return null;
        }

        LevelUnlockCheck();

        StartCoroutine(ShowScore(true));
    }

    void LevelUnlockCheck()
    {
        // Level 1 keeps a stored unlock value of 2 and otherwise writes 1; levels 2 and 3 write 2;
        // other levels store nothing.
        switch (RugbyKick.level)
        {
            case 1:
                if (PlayerPrefs.GetInt("LevelUnlocked") == 2)
                {
                    PlayerPrefs.SetInt("LevelUnlocked", 2);
                }
                else
                {
                    PlayerPrefs.SetInt("LevelUnlocked", 1);
                }
                break;
            case 2:
            case 3:
                PlayerPrefs.SetInt("LevelUnlocked", 2);
                break;
            default:
                break;
        }
    }

    public IEnumerator GameOver()
    {
        yield return new WaitForSeconds(0.1f);

        // Waits while isHit or player.isRugbyKick is set, so the last ball finishes before the
        // fail animation.
        while (isHit || player.isRugbyKick)
        {
            yield return null;
        }

        //call level failed screen
        player.LevelFailed();

        StartCoroutine(PlayFailAnimation());

    }

    IEnumerator PlayFailAnimation()
    {
        yield return new WaitForSeconds(0.01f);

        while (player.player.GetComponent<Animation>().IsPlaying("Fail"))
        {
            yield return null;
        }

        StartCoroutine(ShowScore(false));

    }

    IEnumerator ShowScore(bool isWin)
    {
        timeManager.GameOver();

        yield return new WaitForSeconds(0.2f);

        gameAudio.PlaySound(SoundType.TargetComplete);

        // Hides gameplay objects; OnVideoAdFinish shows them again.
        for (int i = 0; i < deactivateList.Count; i++)
        {
            deactivateList[i].gameObject.SetActive(false);
        }


        player.DestroyObject("Ball");
        player.DestroyObject("Player");



        if (RugbyKick.level == 3)
        {
            // The level 3 total is the score plus 100 per session: a score of 700 with 8 sessions
            // gives 700 + 800 = 1500. The labels are parsed back, so they must hold plain
            // integers.
            currentScoreL3.text = scoreGUI.text;
            sessionL3.text = sessionCount.ToString();
            sessionScoreL3.text = (sessionCount * 100).ToString();
            totalScoreL3.text = (System.Convert.ToInt32(currentScoreL3.text) + System.Convert.ToInt32(sessionScoreL3.text)).ToString();

            _totalScore3 = int.Parse(totalScoreL3.text);
            PlayerPrefs.SetInt("totalScore3", _totalScore3);

            _bestScore3 = PlayerPrefs.GetInt("bestScore3");
            // A tie or a new high overwrites the stored best; otherwise the stored best is shown.
            if (_bestScore3 <= _totalScore3)
            {
                bestScoreL3.text = _totalScore3.ToString();
                PlayerPrefs.SetInt("bestScore3", _totalScore3);
            }
            else if (_bestScore3 > _totalScore3)
            {
                bestScoreL3.text = _bestScore3.ToString();
            }
        }
        else
        {
            // Other levels add 200 per remaining ball and 10 per remaining second: 2 balls, a
            // score of 600 and 40 s give 400 + 600 + 400 = 1400. Negative seconds give no time
            // bonus.
            for (int i = 0; i < ballCount; i++)
            {
                finalBallTexture[i].gameObject.SetActive(true);
            }

            ballBonus.text = (ballCount * 200).ToString();
            currentScore.text = scoreGUI.text;
            if (totalSeconds < 0)
            {
                timeBonus.text = "0";
            }
            else
            {
                timeBonus.text = (totalSeconds * 10).ToString();
            }


            timeLeft.text = timeGUI.text;
            totalScore.text = (System.Convert.ToInt32(ballBonus.text) + System.Convert.ToInt32(currentScore.text) + System.Convert.ToInt32(timeBonus.text)).ToString();


            //save current score and best score
            _totalScore1 = int.Parse(totalScore.text);

            // Only levels 1 and 2 save scores here; other levels compute the total but store
            // nothing.
            if (RugbyKick.level == 1)
            {
                PlayerPrefs.SetInt("totalScore1", _totalScore1);

                _bestScore1 = PlayerPrefs.GetInt("bestScore1");
                if (_bestScore1 <= _totalScore1)
                {
                    bestScore.text = _totalScore1.ToString();
                    PlayerPrefs.SetInt("bestScore1", _totalScore1);
                }
                else if (_bestScore1 > _totalScore1)
                {
                    bestScore.text = _bestScore1.ToString();
                }
            }
            else if (RugbyKick.level == 2)
            {
                _totalScore2 = int.Parse(totalScore.text);
                PlayerPrefs.SetInt("totalScore2", _totalScore2);

                //save best score
                _bestScore2 = PlayerPrefs.GetInt("bestScore2");
                if (_bestScore2 <= _totalScore2)
                {
                    bestScore.text = _totalScore2.ToString();
                    PlayerPrefs.SetInt("bestScore2", _totalScore2);
                }
                else if (_bestScore2 > _totalScore2)
                {
                    bestScore.text = _bestScore2.ToString();
                }
            }
        }


        // A lost round offers another chance only when an ad is ready; wins, and losses without an
        // ad, go straight to the finish screen.
        if (UnityEngine.Advertisements.Advertisement.IsReady() && isWin == false)
        {
            uiManager.anotherChance.SetActive(true);
        }
        else
        {
            EnableGameFinishScreen();
        }
    }

    void OnVideoAdFinish()
    {
        // Cancels this manager's pending coroutines so the old chain cannot run beside the
        // restarted one; score, sessionCount and comboCount are kept.
        StopAllCoroutines();
        isSessionOver = false;
        ballCount = 3;
        StartCoroutine(FirstAnimationController(LevelManager.startTime));

        for (int i = 0; i < deactivateList.Count; i++)
        {
            deactivateList[i].gameObject.SetActive(true);
        }

        // Restores all three ball icons to match the reset ballCount.
        for (int i = 0; i < ballCount; i++)
        {
            ballTexture[i].gameObject.SetActive(true);
        }

        timeManager.InitTime();

        TordeDorAnalytics.Instance.AdCompletedEvent();
    }

    public void EnableGameFinishScreen()
    {
        if (RugbyKick.level == 3)
        {
            uiManager.gameFinishScreen_2.gameObject.SetActive(true);
        }
        else
        {
            uiManager.gameFinishScreen_1.gameObject.SetActive(true);
        }
        // Invoked by method name, so renaming ShowAd breaks this call without a compile error.
        Invoke("ShowAd", 2f);
    }

    void ShowAd()
    {
        // A missing key reads as 0, so ads show until the flag holds another value.
        if (PlayerPrefs.GetInt("isFullVersionPurchased") == 0)
        {
            adManager.ShowAd();
        }
    }

    IEnumerator ShowSparks(float waitTime)
    {
        // Six sparks, 0.2 s apart; starting from sparkPosX -7, they appear at x = -5, -3, -1, 1, 3
        // and 5.
        while (sparkCount < 6)
        {
            sparkPosX = sparkPosX + 2f;

            Instantiate(sparkPrefab, new Vector3(sparkPosX, -2f, 42f), sparkPrefab.rotation);

            yield return new WaitForSeconds(waitTime);

            sparkCount++;
            yield return null;
        }
    }
}
