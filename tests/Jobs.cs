/*
 * Drives the game through Host.Run commands and checks the one-line reports it returns, with
 * xUnit. Each test gets a new instance, and its constructor resets the static input and quit flags
 * and loads the menu, because Host and the engine stub keep all state in static fields.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class Jobs
{
    public Jobs()
    {
        Application.quit = false;
        Input.acceleration = default;
        Input.horizontal = Input.vertical = 0;
        Host.Load(0);
    }

    /// <summary>
    /// Reads the number after the word scene, so "scene 4 ball ..." gives 4.
    /// </summary>
    static int Scene(string line) => int.Parse(line.Split(' ')[1]);

    /// <summary>
    /// Loads a stage from rest, tilts along x and returns the report after 2 s, which is 100
    /// frames.
    /// </summary>
    static string Clear(int stage)
    {
        Input.acceleration = default;
        Host.Load(stage);
        Host.Run("tilt 1 0");
        return Host.Run("wait 2");
    }

    [Fact]
    public void MenuPlaysAStageAndEscapeLeaves()
    {
        Assert.InRange(Scene(Host.Run("play")), 1, 3);
        Assert.Equal("scene 0", Host.Run("esc"));
        Assert.Equal("quit", Host.Run("esc"));
    }

    [Fact]
    public void TiltTakesEachPickupOnceAndLeavesTheCoin()
    {
        Host.Load(1);
        Host.Run("tilt 1 0");
        Assert.Contains("count 1 time 59 pickups 2 coins 1", Host.Run("wait 1"));
        Assert.Contains("count 3 time 58 pickups 0 coins 1", Host.Run("wait 1"));
    }

    [Fact]
    public void KeysTakeTheCoinOnly()
    {
        Host.Load(1);
        Host.Run("keys 0 1");
        Assert.Contains("count 0 time 57 pickups 3 coins 0", Host.Run("wait 3"));
    }

    [Fact]
    public void TimeCountsDownRoundedToTheMenu()
    {
        Host.Load(1);
        // The time text is rounded, so 60 still shows after 0.4 s and 59 shows after 0.6 s.
        Assert.Contains("time 60", Host.Run("wait 0.4"));
        Assert.Contains("time 59", Host.Run("wait 0.2"));
        Assert.Contains("time 0", Host.Run("wait 59.3"));
        Assert.Equal("scene 0", Host.Run("wait 0.2"));
    }

    [Fact]
    public void ClearedStagesMoveToTheNextGroup()
    {
        var line = Clear(2);
        Assert.StartsWith("scene 2 ", line);
        Assert.EndsWith("| CONGRATULATIONS LAOWAI YOU WIN", line);
        Assert.InRange(Scene(Host.Run("wait 1")), 4, 6);
        Assert.InRange(Scene(Clear(5)), 7, 10);
        Assert.Equal(0, Advertisement.shown);
        // The advertisement counter is static and is not reset between tests, so this test checks
        // the change that its own clear makes.
        Advertisement.ready = true;
        Clear(5);
        Assert.Equal(1, Advertisement.shown);
        Assert.Equal("scene 11", Clear(8));
    }

    [Fact]
    public void CameraClimbsUntilTen()
    {
        Host.Load(1);
        Assert.Contains("camera 5.7", Host.Run("wait 1"));
        // Once the camera reaches height 10, further waiting leaves it there.
        Assert.Contains("camera 10.0", Host.Run("wait 10"));
        Assert.Contains("camera 10.0", Host.Run("wait 10"));
    }
}
