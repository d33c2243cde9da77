/*
 * Drives the splash scene through the test host's clock and clicks, then checks printed log lines
 * to confirm that scene 1 loads and that "_Services" is still active afterwards.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
    [Fact]
    public void SplashLoadsTheMenuAfterThreeSecondsAndKeepsTheServices()
    {
        // Carriage returns are stripped so the expected log order matches on any line-ending
        // style.
        Assert.Contains("scene 0\nanalytics: session\nanalytics: screen Splash Screen\n", Printed.Replace("\r", ""));
        Host.Wait(2.9f);
        Assert.DoesNotContain("scene 1", Printed);
        // The total is 3.1 seconds, so scene 1 must load between 2.9 and 3.1 seconds.
        Host.Wait(0.2f);
        Assert.Contains("scene 1", Printed);
        Assert.True(Active("_Services"));
    }

    [Fact]
    public void ClickOnTheSplashLoadsTheMenuOnTheNextFrame()
    {
        Host.Click("Splash");
        Assert.Contains("scene 1", Printed);
        Assert.Equal(1, Application.loadedLevel);
    }
}
