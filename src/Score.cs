/*
 * Keeps a running score that grows by 100 times the combo value for each goal.
 */
using UnityEngine;

public class Score
{
    int score = 0;
    const int INCREASE_SCORE = 100;

    public int CurrentScore
    {
        get { return score; }
        set { score = value; }
    }

    public void IncreaseScore(int combo)
    {
        // Combo 3 adds 300; combo 0 adds nothing.
        score = score + (INCREASE_SCORE * combo);
    }
}
