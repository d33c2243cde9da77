/*
 * Checks the developer scenes: the animation panel of scene 4, and the projectile launcher and
 * power bar of scene 3. Each test loads a scene with Host.Load, works the mouse at fixed screen
 * points and then reads component state directly, using printed lines only for the trigger and the
 * reload.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DevToolsTests : Play
{
    [Fact]
    public void AnimationPanelSpawnsPlayersAndPlaysClipsOnTheNewest()
    {
        Host.Load(4);
        Host.Mouse(150, 55, 0.1f);
        // Each click at (150, 55) spawns a player, and the test component's player field moves to
        // the newest one, as NotSame confirms.
        Transform first = Find<test>("test").player;
        Assert.True(first.GetComponent<Animation>().IsPlaying("PutTheBallDown"));
        Host.Mouse(150, 55, 0.1f);
        Transform newest = Find<test>("test").player;
        Assert.NotSame(first, newest);
        Host.Mouse(300, 125, 0.1f);
        Assert.True(newest.GetComponent<Animation>().IsPlaying("SecondCharacter"));
        Host.Mouse(300, 325, 0.1f);
        Assert.True(newest.GetComponent<Animation>().IsPlaying("Fail"));
        // The first player keeps its clip, so the clip buttons at y 125 and 325 act only on the
        // newest.
        Assert.True(first.GetComponent<Animation>().IsPlaying("PutTheBallDown"));
    }

    [Fact]
    public void ProjectileSpeedsUpLaunchesAtFortyFiveDegreesThroughTheTriggerAndResets()
    {
        Host.Load(3);
        Host.Mouse(150, 225, 0.1f);
        Assert.Equal("Speed : 2", Find<GUIText>("speed").text);
        Host.Mouse(800, 800, 0.1f);
        Vector3 velocity = Find<Rigidbody>("projectile").velocity;
        // At 45 degrees the components start equal: x stays 20, while y has lost a little to
        // gravity during the 0.1 s press, hence the range 19 to 20.
        Assert.Equal(20f, velocity.x, 3);
        Assert.InRange(velocity.y, 19f, 20f);
        Host.Wait(0.5f);
        // Crossing the trigger prints the projectile's name on a line of its own.
        Assert.Contains("\nprojectile\n", Printed.Replace("\r", ""));
        int mark = Mark;
        Host.Mouse(150, 125, 0.1f);
        // One step after the reset button, scene 3 reloads, so speed returns to 1 and the
        // projectile to x = 0.
        Host.Wait(Engine.Step);
        Assert.Contains("scene 3", Since(mark));
        Assert.Equal("Speed : 1", Find<GUIText>("speed").text);
        Assert.Equal(0f, GameObject.Find("projectile").transform.position.x);
    }

    [Fact]
    public void PowerBarStepsUpToTheLastSpriteAndBackWhileHeld()
    {
        Host.Load(3);
        PowerTest bar = Find<PowerTest>("PowerTest");
        var steps = new List<int>();
        Engine.MousePosition = new Vector3(800, 400, 0);
        Engine.MouseHeld = true;
        for (int i = 0; i < 30; i++)
        {
            Host.Wait(Engine.Step);
            // FindIndex gives -1 while no sprite is active, and only changes are recorded, so
            // repeated frames collapse into one entry.
            int shown = bar.spritelist.FindIndex(s => s.gameObject.activeSelf);
            if (steps.Count == 0 || steps[steps.Count - 1] != shown) steps.Add(shown);
        }
        Engine.MouseHeld = false;
        Host.Wait(Engine.Step);
        Assert.Equal(bar.spritelist.FindIndex(s => s.gameObject.activeSelf), bar.realpower);
        // The bar jumps from none straight to index 1, climbs to 4, the last sprite, then falls
        // back to 0; only the first nine changes are compared.
        Assert.Equal(new[] { -1, 1, 2, 3, 4, 3, 2, 1, 0 }, steps.GetRange(0, 9));
    }
}
