using UnityEngine;

/// <summary>A match of scene 2, loaded as the host's `load 2` does, up to the first ball ready to kick.</summary>
public abstract class Match : Play
{
    protected static GameManager Game { get { return Find<GameManager>("_GameManager"); } }
    protected static PlayerManager Kicker { get { return Find<PlayerManager>("PlayerManager"); } }
    /// <summary>The text of GameManager's label field, shown or not.</summary>
    protected static string Text(string label) { return ((UILabel)typeof(GameManager).GetField(label).GetValue(Game)).text; }

    protected static void Start(int level)
    {
        RugbyKick.level = level;
        Host.Load(2);
        Host.Wait(1.5f);
    }

    /// <summary>Puts the resting ball at x, z, with no wind, kicks it straight with a short charge and waits.</summary>
    protected static void Kick(float x = 0f, float z = 26.5f, float wait = 3.2f)
    {
        Kicker.wind = 0;
        Kicker.rugbyBall.transform.position = new Vector3(x, -1.85f, z);
        Host.Key(KeyCode.Space, 0.1f);
        Host.Wait(wait);
    }
}
