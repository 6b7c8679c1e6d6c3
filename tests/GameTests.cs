/*
 * xUnit tests that drive a fresh Game through the same text commands as the console host and then
 * check the stub's static state and the captured console text. The constructor swaps Console
 * output before building the Game, so the opening print and every "cannot read" line land in
 * output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.GameObject;

// The engine's state is static: one test at a time, each from a fresh scene 0.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new();
    readonly Game game;

    public GameTests()
    {
        System.Console.SetOut(output);
        game = new Game();
    }

    void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            game.Command(line);
        }
    }

    [Fact]
    public void MenuButtonsOpenTheirScenes()
    {
        Run("click Credits");
        Assert.Equal(2, SceneManager.loadedScene);
        // Hidden first, so the next assertion shows that opening the menu shows the cursor again.
        Cursor.visible = false;
        Run("click Menu");
        Assert.True(Cursor.visible);
        Run("click Leaderboard");
        Assert.Equal(4, SceneManager.loadedScene);
        Run("click Menu", "click Play");
        Assert.Equal(1, SceneManager.loadedScene);
    }

    [Fact]
    public void ExitButtonAndEscapeQuit()
    {
        Run("click Exit");
        Assert.True(Application.quitRequested);
        // A new Game clears quitRequested, which would otherwise stop every later frame.
        var again = new Game();
        again.Command("click Play");
        again.Command("hold Escape 1");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void KeysPushTheBall()
    {
        Run("click Play", "hold W 10");
        var ball = Find("Ball").GetComponent<Rigidbody>();
        // Ten frames give 0.16, i.e. 0.016 per frame; twenty frames of S then leave -0.16, so W
        // and S change the velocity at the same rate.
        Assert.Equal(0.16, ball.velocity.x, 4);
        Run("hold S 20", "hold A 10");
        Assert.Equal(-0.16, ball.velocity.x, 4);
        Assert.Equal(0.16, ball.velocity.z, 4);
        Run("hold D 20");
        Assert.Equal(-0.16, ball.velocity.z, 4);
    }

    [Fact]
    public void ClickFiresABulletForwardThatIsGoneAfterTenSeconds()
    {
        Run("click Play");
        // Later ghosts come from far off: none ends the round.
        Find("Spawner").transform.position = new Vector3(0, 0, 1000);
        Run("shoot");
        var bullet = Find("Bullet(Clone)");
        Assert.Equal(10, bullet.GetComponent<Rigidbody>().velocity.z, 4);
        Assert.Equal(180, bullet.transform.rotation.eulerAngles.x);
        // Ten seconds are 500 frames of 0.02; the shoot frame and 498 more make 499, so the test
        // expects the bullet to remain, and one more frame to remove it.
        Run("wait 498");
        Assert.Contains(bullet, all);
        Run("wait 1");
        Assert.DoesNotContain(bullet, all);
    }

    [Fact]
    public void GhostsSpawnOnTheFirstFrameThenEverySpawnTimePlusTwo()
    {
        // The load frame plus 11 more hold one ghost; the next frame adds a second.
        Run("click Play", "wait 11");
        Assert.Single(all, obj => obj.name == "Ghost(Clone)");
        Run("wait 1");
        Assert.Equal(2, all.Count(obj => obj.name == "Ghost(Clone)"));
    }

    [Fact]
    public void GhostChasesThePlayerAndDiesToBulletsOnly()
    {
        Run("click Play");
        var ghost = Find("Ghost(Clone)");
        // The ball is put on the ghost so that contact with a collider that is not a bullet can be
        // seen to leave the ghost alive.
        Find("Ball").transform.position = ghost.transform.position;
        Run("wait 1");
        // z falls from the spawner's 20 by 0.12, toward the player at the origin.
        Assert.Equal(20 - 6 * 0.02, ghost.transform.position.z, 4);
        Assert.Contains(ghost, all);
        Run("shoot", "wait 60");
        Assert.DoesNotContain(ghost, all);
        Assert.Contains("Ghost Killed", output.ToString());
        Run("wait 300");
        // The test expects scene 3, with the cursor shown and unlocked, after 300 more frames.
        Assert.Equal(3, SceneManager.loadedScene);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void LightBrightensWithTimeAndDropsFromTheMaximum()
    {
        Run("click Play", "wait 10");
        var light = Find("Light").GetComponent<Light>();
        var script = light.GetComponent<luc>();
        // Update ran one deltaTime before Time.time advanced, so the intensity matches half of
        // that earlier time.
        Assert.Equal((Time.time - Time.deltaTime) * 0.5, light.intensity, 4);
        // Set above the maximum, so the next frame is expected to drop it to minintensity or
        // below.
        light.intensity = 2.51f;
        Run("wait 1");
        Assert.True(light.intensity <= script.minintensity);
    }

    [Fact]
    public void OnlyTheBallSetsOffTheAlarms()
    {
        Run("click Play");
        Find("FPSController").transform.position = Find("AlarmZone").transform.position;
        Run("wait 1");
        Assert.DoesNotContain("alaaarm", output.ToString());
        Assert.DoesNotContain("ALAAA", output.ToString());
        // The ball starts 2 from the zone along x; at 0.016 more per frame, 100 frames move it
        // about 1.6, within the 1 that the two reaches allow.
        Run("hold W 100");
        Assert.Contains("alaaarm", output.ToString());
        Assert.Contains("ALAAAAAAAREM!!", output.ToString());
    }

    [Fact]
    public void UnreadableLinesChangeNothing()
    {
        Run("click Nope", "click Exit Now", "hold Q 3", "wait many", "fly");
        // None of the five lines runs a frame: time stays at the opening frame's 0.02, and
        // splitting on "cannot read" gives 6 pieces for 5 errors.
        Assert.Equal(0.02f, Time.time);
        Assert.False(Application.quitRequested);
        Assert.Equal(6, output.ToString().Split("cannot read").Length);
    }
}
