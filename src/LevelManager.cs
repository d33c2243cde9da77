/*
 * Holds level-wide settings in static fields so other scripts can read them without a reference.
 * On Start it clears isShoot and fills the ball position range, round time and wind range for
 * RugbyKick.level. Static values outlive a scene reload, so this reset keeps a previous round's
 * isShoot from carrying over.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static bool isShoot = false;
    public static bool isButtonPressed = false;
    public static bool isScreen = false;
    public static float startTime;
    public static float startGameTimer;
    public static float rugbyMinPos;
    public static float rugbyMaxPos;
    public static bool isTimeOver = false;
    public static int totalSeconds = 0;
    public static int windMin;
    public static int windMax;

    void Start()
    {

        isShoot = false;

        SetCurrentLevelProperties(RugbyKick.level);
    }

    void SetCurrentLevelProperties(int level)
    {
        // Same delays for every level: 0.1 s before the first ball, 2 s before the clock runs.
        startTime = 0.1f;
        startGameTimer = 2f;

        switch (level)
        {
            case 1:
                rugbyMinPos = 22f;
                rugbyMaxPos = 26f;
                // Round times are 150, 180 and 30 seconds for levels 1 to 3, while the wind range
                // widens from ±5 to ±10.
                totalSeconds = 150;
                windMin = -5;
                windMax = 5;
                break;
            case 2:
                rugbyMinPos = 15f;
                rugbyMaxPos = 22f;
                totalSeconds = 180;
                windMin = -7;
                windMax = 7;
                break;
            case 3:
                rugbyMinPos = 10f;
                rugbyMaxPos = 15f;
                totalSeconds = 30;
                windMin = -10;
                windMax = 10;
                break;
            // An unknown level keeps the range, time and wind stored before.
            default:
                break;
        }
    }
}
