// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4, EventHitBuilder): no hit is sent; each prints
// what it would carry.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() { Console.WriteLine("analytics: session"); }
    public void LogScreen(string title) { Console.WriteLine("analytics: screen " + title); }
    public void LogEvent(EventHitBuilder builder) { Console.WriteLine("analytics: event " + builder.category + "/" + builder.action); }
}

public class EventHitBuilder
{
    internal string category, action;
    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}
