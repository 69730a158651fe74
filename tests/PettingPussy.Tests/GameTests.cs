/*
 * Plays the game only through Player.Run commands and checks the status lines they return and the
 * console output. The constructor points saves at a new temporary folder so no hi-score or money
 * carries over, captures the console so printed lines such as vibrate can be asserted, and loads
 * the scene afresh; Dispose restores the console. Timings follow the values BuildGame sets.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the player's own scene, with a fresh save folder.
public class GameTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// Kept across StrokeUntil calls so the finger keeps alternating between x = 500 and x = 600.
    /// </summary>
    int strokes;

    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(output);
        Player.Load();
    }

    public void Dispose() => Console.SetOut(console);

    // Strokes of 100 px every 0.3 s inside the cat's zone, until the status shows what is awaited.
    string StrokeUntil(string awaited)
    {
        string status = "";
        // Gives up after 40 strokes, 12 s of game time, and returns the last status for the
        // assertion to fail on.
        for (int i = 0; i < 40 && !status.Contains(awaited); i++)
        {
            Player.Run($"touch {500 + strokes++ % 2 * 100} 800");
            // 0.3 s is 9 frames, inside the 0.5 s allowed between touches, and each 100 px move
            // lies between the 30 and 400 px limits.
            status = Player.Run("wait 0.3");
        }
        return status;
    }

    [Fact]
    public void PettingRightScoresSavesTheHiScoreAndRewards()
    {
        Assert.Contains("eyes=angry", StrokeUntil("letgo=on"));
        float holdFor = CatMoodSystem.Instance.CurrentHoldForSeconds;
        string status = Player.Run("release");
        Assert.NotEqual(holdFor, CatMoodSystem.Instance.CurrentHoldForSeconds);
        Assert.Contains("score=1 hiscore=\"Hi-Score: 1\" eyes=normal", status);
        Assert.Contains("reward=on", status);
        Assert.Equal(1, SaveSystem.LoadHiScore().hiScore);
        // The reward clone carries TimeDestroy with a 1 s delay, so 1.1 s later it is gone.
        Assert.Contains("reward=off", Player.Run("wait 1.1"));
    }

    [Fact]
    public void LettingGoTooEarlyAngersTheCat()
    {
        Player.Run("touch 500 800");
        Player.Run("wait 0.3");
        Assert.Contains("eyes=happy hearts=on", Player.Run("touch 600 800"));
        Assert.Contains("score=0 hiscore=\"Hi-Score: 0\" eyes=angry", Player.Run("release"));
        Assert.Contains("vibrate", output.ToString());
    }

    [Fact]
    public void HoldingStillIsNotPleasing()
    {
        Player.Run("touch 500 800");
        Assert.Contains("eyes=happy", Player.Run("wait 0.4"));
        // 0.6 s without a new touch exceeds the 0.5 s limit.
        Assert.Contains("eyes=angry hearts=off", Player.Run("wait 0.2"));
        Assert.Contains("score=0", Player.Run("release"));
        StrokeUntil("letgo=on");
        // Holding still after letgo also earns nothing and, unlike an early release, vibrates
        // nothing.
        Player.Run("wait 0.6");
        Assert.Contains("score=0", Player.Run("release"));
        Assert.DoesNotContain("vibrate", output.ToString());
    }

    [Fact]
    public void HoldingTooLongGetsBitten()
    {
        StrokeUntil("letgo=on");
        // Strokes on past letgo until the camera's dead flag is set.
        string status = StrokeUntil("dead=on");
        Assert.Contains("score=0", status);
        Assert.Contains("gameover=off dead=on hand=off", status);
        // The game-over panel appears only after delaySetActiveTrue's 1 s delay.
        Assert.Contains("gameover=on", Player.Run("wait 1.1"));
        Player.Run("release");
        // After game over the touch controls are disabled, so a new touch brings no hearts.
        Assert.Contains("hearts=off", Player.Run("touch 500 800"));
    }

    [Fact]
    public void PauseStopsTimeUntilUnpaused()
    {
        string touched = Player.Run("touch 500 800");
        Assert.Contains("paused=on", Player.Run("pause"));
        string paused = Player.Run("wait 20");
        Assert.Contains("eyes=happy hearts=on", paused);
        // From dead= onwards the status, hand position and countdown included, is unchanged after
        // 600 paused frames.
        Assert.Equal(touched[touched.IndexOf("dead=")..], paused[paused.IndexOf("dead=")..]);
        Assert.Contains("paused=off", Player.Run("unpause"));
        Assert.Contains("eyes=angry", Player.Run("wait 0.6"));
    }

    [Fact]
    public void RetryReloadsTheSceneAndKeepsTheHiScore()
    {
        StrokeUntil("letgo=on");
        Player.Run("release");
        // The reloaded scene starts at score 0 but shows the hi-score saved in the earlier round.
        Assert.Contains("score=0 hiscore=\"Hi-Score: 1\" eyes=normal hearts=off letgo=off tutorial=on", Player.Run("retry"));
    }

    [Fact]
    public void HiScoreIsWrittenWhenMissingAndShownAtStart()
    {
        Assert.Equal(0, SaveSystem.LoadHiScore().hiScore);
        SaveSystem.SaveHiScore(7);
        // Reloading lets the new scene read the saved 7; wait 0 then only reports the status.
        Player.Load();
        Assert.Contains("hiscore=\"Hi-Score: 7\"", Player.Run("wait 0"));
    }

    [Fact]
    public void SafeModeSwitchesTheText()
    {
        Assert.Contains("text=\"Pet the pussy!\"", Player.Run("wait 0"));
        Assert.Contains("text=\"Pet the kitty!\"", Player.Run("safe on"));
        Assert.Contains("text=\"Pet the pussy!\"", Player.Run("safe off"));
    }

    [Fact]
    public void HandFollowsTheFinger()
    {
        Assert.Contains("hand=500,800", Player.Run("touch 500 800"));
        Assert.Contains("hand=520,900", Player.Run("touch 520 900"));
        Assert.Contains("hand=off", Player.Run("release"));
    }

    [Fact]
    public void AdoptOpensThePawsPage()
    {
        Player.Run("adopt");
        Assert.Contains("open https://www.paws.org.ph/adopt.html", output.ToString());
    }

    [Fact]
    public void CountdownStartsWithPettingAndStartsOver()
    {
        Assert.Contains("countdown=3.00", Player.Run("wait 1"));
        Assert.Contains("countdown=2.93", Player.Run("touch 500 800"));
        Assert.Contains("countdown=1.93", Player.Run("wait 1"));
        // By the second wait it has run out and shows 3.00 again.
        Assert.Contains("countdown=3.00", Player.Run("wait 1"));
    }

    [Fact]
    public void MoneyIsSavedAndLoaded()
    {
        // Nothing is saved yet in the fresh folder, so LoadMoney returns null.
        Assert.Null(SaveSystem.LoadMoney());
        SaveSystem.SaveMoney(25);
        Assert.Equal(25, SaveSystem.LoadMoney().curMoola);
    }

    [Fact]
    public void OnlyATouchInsideTheZonePetsTheCat()
    {
        // x = 100 lies left of the zone's edge at 140.
        Assert.Contains("eyes=normal hearts=off letgo=off tutorial=on", Player.Run("touch 100 800"));
        Assert.Contains("eyes=happy hearts=on letgo=off tutorial=off", Player.Run("touch 500 800"));
    }

    [Fact]
    public void UnknownCommandsAreReported()
    {
        // Neither command runs a frame; the reply is the command echoed back.
        Assert.Equal("unknown command: jump", Player.Run("jump"));
        Assert.Equal("unknown command: safe maybe", Player.Run("safe maybe"));
    }
}
