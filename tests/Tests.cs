/*
 * Each test feeds lines to Play.Main through redirected standard input and reads back one printed
 * state line per frame, so lines[i] is the state after the (i+1)th input line.
 */
using System;
using System.IO;
using Xunit;

public class Tests {
    static string[] Run(params string[] frames) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", frames) + "\n"));
        Console.SetOut(output);
        Play.Main();
        return output.ToString().Split('\n');
    }

    [Fact]
    public void SpaceThrustsWithTheEngineSound() {
        var lines = Run("space", "space", "");
        Assert.Contains("force=(0, 200, 0) z=0 sound=engine", lines[1]);
        Assert.Contains("sound=none", lines[2]);
    }

    [Fact]
    public void DTurnsToNegativeZAndABack() {
        var lines = Run("d", "a");
        Assert.Contains("z=-10 ", lines[0]);
        Assert.Contains("z=0 ", lines[1]);
    }

    [Fact]
    public void ObstacleFailsAndReloadsTheScene() {
        // The nine null entries join as empty lines, giving nine idle frames between the second
        // frame and the final space.
        var lines = Run(["obstacle", "space landingpad", .. new string[9], "space"]);
        Assert.Contains("scene=0 force=(0, 0, 0) z=0 sound=fail", lines[9]);
        Assert.Contains("scene=0 force=(0, 0, 0) z=0 sound=none", lines[10]);
        Assert.Contains("force=(0, 100, 0)", lines[11]);
    }

    [Fact]
    public void LandingPadSucceedsAndLoadsTheNextSceneWrapping() {
        // An empty frame separates the two "l" lines so each counts as a new press, taking scene 0
        // to 1 to 2; success there wraps to scene 0 because there are three scenes.
        var lines = Run(["l", "", "l", "landingpad", .. new string[10]]);
        Assert.Contains("scene=2 force=(0, 0, 0) z=0 sound=success", lines[12]);
        Assert.Contains("scene=0 ", lines[13]);
    }

    [Fact]
    public void LSkipsToTheNextScene() => Assert.Contains("scene=1 ", Run("l", "l")[1]);

    [Fact]
    public void ObstacleSwingsOverItsPeriodAndStaysPutWithPeriodZero() {
        var lines = Run(["", "l", .. new string[13]]);
        Assert.EndsWith("obstacle=(0, 0, 0)", lines[0]);
        // After "l" loads scene 1 with its 2 s period, lines[14] comes a second after lines[4].
        Assert.EndsWith("obstacle=(10, 0, 0)", lines[4]);
        Assert.EndsWith("obstacle=(0, 0, 0)", lines[14]);
    }
}
