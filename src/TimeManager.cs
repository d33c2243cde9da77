/*
 * Runs the level's countdown clock. InitTime loads the total from LevelManager and shows it as
 * mm:ss. After LevelManager.startGameTimer seconds, GameTimer counts down once per second. Once
 * the count drops below zero, TimeOver sets LevelManager.isTimeOver and starts the game's GameOver
 * routine, and GameOver here stops the timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeManager : MonoBehaviour {

    public GameManager game;
    private float milliseconds;

    void Start()
    {
        InitTime();
    }

    public void InitTime() {
        LevelManager.isTimeOver = false;
        game.totalSeconds = LevelManager.totalSeconds;
        // A total of 90 seconds shows as 01:30.
        game.minutes = game.totalSeconds / 60;
        game.seconds = game.totalSeconds % 60;

        game.timeGUI.text = game.minutes.ToString("D2") + ":" + game.seconds.ToString("D2");

        if (game.timeGUI) {
            StartCoroutine(GameTimer(LevelManager.startGameTimer));
        }
    }

    IEnumerator GameTimer(float waitTime) {
        yield return new WaitForSeconds(waitTime);

        while (game.totalSeconds >= 0)
        { 
            game.timeGUI.text = (game.totalSeconds / 60).ToString("D2") + ":" + (game.totalSeconds % 60).ToString("D2");
            // milliseconds gathers hundredths of a second from frame time. At 99, one second is
            // taken off and the counter restarts from zero. The loop shows 00:00 and ends only
            // once the total drops below zero.
            if (milliseconds >= 99)
            {
                game.totalSeconds--;
                milliseconds = 0;
            }

            milliseconds += (Time.deltaTime * 100f);

            yield return null;
        }

        TimeOver();
    }

    void TimeOver() {
        LevelManager.isTimeOver = true;
        StartCoroutine(game.GameOver());
    }

    public void GameOver() {
        StopAllCoroutines();
    }
}
