/*
 * A persistent singleton around GoogleAnalyticsV4. Awake starts a session, and the methods log a
 * screen name or a completed rewarded-video event.
 */
using UnityEngine;

public class TordeDorAnalytics : MonoBehaviour
{
    public GoogleAnalyticsV4 googleAnalytics;

    private static TordeDorAnalytics _instance;

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // Keeps the analytics object alive across scene loads so one session covers the whole run.
        DontDestroyOnLoad(gameObject);

        googleAnalytics.StartSession();
    }

    public void LogCurrentScreen(string screenName)
    {
        googleAnalytics.LogScreen(screenName);
    }

    public void AdCompletedEvent()
    {
        googleAnalytics.LogEvent(new EventHitBuilder()
            .SetEventCategory("Reward Video Ad")
            .SetEventAction("Completed"));
    }

    public static TordeDorAnalytics Instance
    {
        // Does no lookup, so callers get null until this object has woken.
        get { return _instance; }
    }
}
