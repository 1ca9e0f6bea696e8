using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time over the scripts' shared static state.
public class GameTests
{
    // The shared state as the program starts with it, taken before any test changes it.
    static readonly int fuel = GamePlayController.collectedCoinsCounts, lane = GamePlayController.SWIPE_POS;
    /// <summary>
    /// Read when the class loads, before any test has run.
    /// </summary>
    static readonly Color colour = ColorManager.selectedColor;

    readonly StringWriter log = new StringWriter();
    readonly Game game;

    // A new game: no scene left loaded, the menu built and no frame run yet.
    public GameTests()
    {
        GamePlayController.collectedCoinsCounts = fuel;
        GamePlayController.SWIPE_POS = lane;
        GamePlayController.isMovedOnce = false;
        ColorManager.selectedColor = colour;
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        // Without this, the last test's objects and repeating invokes would still run during this
        // test's frames.
        Engine.Unload();
        Console.SetOut(log);
        game = new Game();
    }

    // The program's first frame, then the commands.
    string Start(params string[] commands)
    {
        game.Frames(1);
        return Run(commands);
    }

    string Run(params string[] commands)
    {
        // With no commands, Run returns the current status without advancing time.
        var status = game.Frames(0);
        foreach (var command in commands)
            status = game.Do(command);
        return status;
    }

    [Fact]
    public void CoinsLabelShowsTheSavedTotal()
    {
        // Nothing saved yet, so the total reads as 0.
        Assert.StartsWith("menu: coins 0 |", Start());
        Assert.StartsWith("menu: coins 120 |", game.Do("coins 120"));
    }

    [Fact]
    public void ScrollbarPicksColourAndIconByRange()
    {
        // 0.05 is below valueOne (0.1): the background stays white and no icon is set.
        Assert.Contains("colour 1 1 1 | icon none", Start("scroll 0.05"));
        Assert.Contains("colour 1 1 0 | icon train1", game.Do("scroll 0.1"));
        Assert.Contains("colour 0 1 0 | icon train2", game.Do("scroll 0.4"));
        Assert.Contains("colour 0 0 1 | icon train3", game.Do("scroll 0.7"));
        // Below valueOne the last pick stays.
        Assert.Contains("colour 0 0 1 | icon train3", game.Do("scroll 0.05"));
    }

    [Fact]
    public void RunTakesTheColourPickedOnTheMenu()
    {
        // 0.5 lies between valueTwo (0.4) and valueThree (0.7), giving the second colour, green,
        // which the run scene keeps.
        Assert.Contains("colour 0 1 0", Start("scroll 0.5", "play"));
    }

    [Fact]
    public void RunIsRedWhenNoColourWasPicked()
    {
        Assert.Contains("colour 1 0 0", Start("play"));
    }

    [Fact]
    public void FuelFallsEveryFiveSecondsUntilTheRunEnds()
    {
        // Fuel first drops at 1 s, then every 5 s: at 6 s it is 8. The tenth drop, to 0, comes at
        // 1 + 9 × 5 = 46 s, which is 6 + 40.
        Assert.Contains("fuel 10", Start("play", "wait 0.9"));
        Assert.Contains("fuel 9", game.Do("wait 0.1"));
        Assert.Contains("Current Fuel Is 10", log.ToString());
        Assert.Contains("fuel 9", game.Do("wait 4.9"));
        Assert.Contains("fuel 8", game.Do("wait 0.1"));
        Assert.Matches("fuel 0 .* time scale 0$", game.Do("wait 40"));
        Assert.Contains("Fuel ran out", log.ToString());
        // With the time scale at 0, game time stops and no further drop happens.
        Assert.Contains("fuel 0", game.Do("wait 20"));
    }

    [Fact]
    public void SwipeMovesOneLaneAtATime()
    {
        // 100 to 180 is 80 px to the right, at least minSwipeDistX (50), so the bus moves from
        // lane 1 to lane 2, x 3.
        Assert.StartsWith("run: lane 2 | x 3 |", Start("play", "swipe 100 180"));
        // Within 0.3 s of a move, a swipe is ignored; in an outer lane a swipe outwards leaves the bus there.
        Assert.StartsWith("run: lane 2 | x 3 |", Run("swipe 180 100"));
        Assert.StartsWith("run: lane 2 | x 3 |", Run("wait 1", "swipe 100 180"));
        Assert.StartsWith("run: lane 1 | x 0 |", Run("wait 1", "swipe 180 100"));
        Assert.StartsWith("run: lane 0 | x -3 |", Run("wait 1", "swipe 180 100"));
        Assert.StartsWith("run: lane 0 | x -3 |", Run("swipe 100 180"));
        Assert.StartsWith("run: lane 0 | x -3 |", Run("wait 1", "swipe 180 100"));
        // A swipe under minSwipeDistX is ignored and starts no pause.
        Assert.StartsWith("run: lane 0 | x -3 |", Run("wait 1", "swipe 100 130"));
        // No wait is needed here because the short swipe started no pause.
        Assert.StartsWith("run: lane 1 | x 0 |", Run("swipe 100 180"));
    }

    [Fact]
    public void SwipePastTenIsBlockedThatWay()
    {
        Start("play", "swipe 180 100", "wait 1");
        // Moves the bus past x -10 directly, without a swipe.
        game.player.transform.position = new Vector3(-11, 0.25f, 0);
        Assert.StartsWith("run: lane 0 | x -11 |", Run("swipe 180 100", "wait 1"));
        Assert.StartsWith("run: lane 1 | x 0 |", Run("swipe 100 180"));
        Run("wait 1", "swipe 100 180", "wait 1");
        game.player.transform.position = new Vector3(11, 0.25f, 0);
        Assert.StartsWith("run: lane 2 | x 11 |", game.Do("swipe 100 180"));
    }

    [Fact]
    public void WiperButtonTogglesTheWipers()
    {
        Assert.Contains("wipers off", Start("play"));
        Assert.Contains("wipers on", game.Do("wiper"));
        Assert.Contains("wipers off", Run("wait 2", "wiper"));
    }

    [Fact]
    public void AdButtonRewardsAClickOnIt()
    {
        // The click at 400 400 misses the button; the label reads "Show Ad" because a game id was
        // set.
        Assert.EndsWith("ad button Show Ad", Start("click 400 400"));
        Assert.DoesNotContain("Incentivize User", log.ToString());
        game.Do("click 20 20");
        Assert.Contains("Incentivize User", log.ToString());
    }

    [Fact]
    public void AdButtonWaitsWithoutAGameId()
    {
        // Cleared before the first frame, so Start passes an empty id to Initialize and ads never
        // become ready.
        game.adInitializer.gameId = "";
        Assert.EndsWith("ad button Waiting...", Start("click 20 20"));
        Assert.DoesNotContain("Incentivize User", log.ToString());
    }
}
