/*
 * Plays the start, credits and game over screens through Host commands. Each test starts from a
 * fresh Begin on the start screen, clicks a button by its method name and runs a frame, because a
 * requested scene loads only at the end of a frame. Parallel runs are turned off for the whole
 * assembly, since the scene, the score and the quitting flag are shared static state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The three screens and Escape, played through typed commands as a user would.
public class ScreenTests
{
    public ScreenTests() => Host.Begin();

    [Fact]
    public void StartScreenButtonsLoadTheRoomAndTheCreditsAndQuit()
    {
        Host.Execute("click startGame");
        // The click only requests the Room; the scene is still the start screen until a frame
        // runs.
        Assert.Equal("Starting screen", SceneManager.activeScene);
        Host.Execute("run 1");
        Assert.Equal("Room", SceneManager.activeScene);

        Host.Begin();
        Host.Execute("click goToCredits");
        Host.Execute("run 1");
        Assert.Equal("Credits screen", SceneManager.activeScene);

        Host.Begin();
        Host.Execute("click exitGame");
        // exitGame sets quitting at once, without needing a frame.
        Assert.True(Application.quitting);
    }

    [Fact]
    public void CreditsGoBackReturnsToTheStartScreen()
    {
        // The credits screen is loaded directly, without going through the start screen.
        SceneManager.Load("Credits screen");
        Host.Execute("click goBack");
        Host.Execute("run 1");
        Assert.Equal("Starting screen", SceneManager.activeScene);
    }

    [Fact]
    public void GameOverShowsTheScoreAndToStartScreenResetsIt()
    {
        GameOverScreenLogic.score = 4;
        SceneManager.Load("Game over screen");
        Host.Execute("run 1");
        Assert.Equal("Score\n4", GameObject.Find("ScoreText").GetComponent<Text>().text);
        Host.Execute("click toStartScreen");
        Host.Execute("run 1");
        Assert.Equal("Starting screen", SceneManager.activeScene);
        Assert.Equal(0, GameOverScreenLogic.score);
    }

    [Theory]
    [InlineData("startGame")]
    [InlineData("goToCredits")]
    public void EscapeReturnsToTheStartScreen(string button)
    {
        Host.Execute("click " + button);
        Host.Execute("run 1");
        Assert.NotEqual("Starting screen", SceneManager.activeScene);
        // Holding Escape for one frame returns to the start screen, from the Room and from the
        // credits alike.
        Host.Execute("run 1 Escape");
        Assert.Equal("Starting screen", SceneManager.activeScene);
    }
}
