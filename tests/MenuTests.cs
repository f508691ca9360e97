/*
 * Clicks through the main menu by screen position and reads the GUI lines drawn in each frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheLoadingWindowThenTheMainMenu()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadLevel("Initialize");
        Game.Frames(1);
        // After one frame, only the loading window and its label are drawn; the menu appears with
        // the second frame.
        Assert.Equal(new[] { "Window \"Loading\" (0, 0, 250, 40)", "Label \"...\" (0, 20, 250, 20)" }, Game.Screen());
        Game.Frames(1);
        Assert.Contains("Button \"beginMission\" (384, 320, 256, 128)", Game.Screen());
    }

    [Fact]
    public void HowToPlayOpensAndReturnsAndBeginMissionLoadsGameplay()
    {
        Game.Start();
        // (400, 700) falls inside the howToPlay button, x 384 to 640 and y 640 to 768. Likewise,
        // (70, 700) lies inside mainMenu.
        Engine.Click(400, 700);
        Game.Frames(2);
        Assert.Contains("Button \"mainMenu\" (10, 640, 128, 128)", Game.Screen());
        Engine.Click(70, 700);
        Game.Frames(2);
        Assert.Contains("Button \"howToPlay\" (384, 640, 256, 128)", Game.Screen());
        Assert.DoesNotContain("Button \"mainMenu\" (10, 640, 128, 128)", Game.Screen());
        Engine.Click(400, 700);
        Game.Frames(2);
        Engine.Click(900, 700);
        Game.Frames(2);
        Assert.NotNull(GameObject.Find("PlayerPrefab"));
        // Once gameplay is loaded, the only GUI line is the money label, at zero.
        Assert.Equal(new[] { "Label \"$0\" (924, 718, 100, 100)" }, Game.Screen());
    }

    [Fact]
    public void LinkButtonsAskThePageToOpenTheirAddress()
    {
        Game.Start();
        Engine.Click(900, 720);
        Assert.Equal("ExternalEval: window.open('http://www.contest.example/entry/'); \n", Game.Output(() => Game.Frames(1)));
    }
}
