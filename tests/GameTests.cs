/*
 * Plays rounds of the example scene on the stub engine and checks the player's movement limits,
 * tree felling, both ways a round ends and the saved high score. Each test loads a fresh scene
 * through StartRound, steers it by setting Input axes and running 0.1-second frames, and reads the
 * scene's objects and GeneralScript's fields.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests share one class, which runs them in turn.
public class GameTests
{
    /// <summary>
    /// xUnit runs this before each test: removing the saved high score and the axis values keeps
    /// one test's results out of the next; File.Delete does nothing when the file is absent.
    /// </summary>
    public GameTests()
    {
        File.Delete("HighScore.pref");
        Input.axes.Clear();
    }

    /// <summary>
    /// Searches all objects, not only active ones as GameObject.Find does, so tests can still reach
    /// the player after they expect it to be deactivated.
    /// </summary>
    static GameObject Player => Engine.objects.First(o => o.name == "Player");

    static GeneralScript StartRound()
    {
        GeneralScript game = Scene.Load();
        Engine.Frame(0.1f);
        return game;
    }

    static void Frames(int count, float horizontal, float vertical)
    {
        (Input.axes["Horizontal"], Input.axes["Vertical"]) = (horizontal, vertical);
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.1f);
        }
    }

    // Puts the tree below the others, walks up into it, sets Fire1 there and walks back.
    static void WalkInto(GameObject tree, float fire1)
    {
        tree.transform.position = new Vector3(0, -3, 0);
        Input.axes["Fire1"] = 0;
        // At the one unit per frame the movement test expects, the player climbs from y -5 onto
        // the tree at -3; boxes of the default scale 1 overlap only when centres are under 1
        // apart, so only the second step touches.
        Frames(2, 0, 1);
        Input.axes["Fire1"] = fire1;
        Frames(1, 0, 0);
        Frames(2, 0, -1);
    }

    [Fact]
    public void StartingARoundSpreadsTheTreesOverTheUpperHalf()
    {
        GeneralScript game = StartRound();
        // The expected edge is the camera's half-width from Scene.Load: 5 × 16/9 ≈ 8.889.
        Assert.Equal(5 * 16f / 9, GeneralScript.right, 3);
        Assert.Equal(game.numTrees + 1, Scene.Trees.Length);
        Assert.All(Scene.Trees.Select(tree => tree.transform.position), at =>
            Assert.True(at.x >= GeneralScript.left && at.x <= GeneralScript.right && at.y >= 0 && at.y <= GeneralScript.top));
        Assert.Null(Scene.Shown(game));
        Assert.Equal(new Vector3(0, -5, 0), Player.transform.position);
    }

    [Fact]
    public void MovingThePlayerStopsAtTheEdgesOfTheView()
    {
        StartRound();
        Frames(1, 1, 1);
        Assert.Equal(new Vector3(1, -4, 0), Player.transform.position);
        Frames(19, 1, 1);
        Assert.Equal(new Vector3(GeneralScript.right, GeneralScript.top, 0), Player.transform.position);
        Frames(20, -1, -1);
        Assert.Equal(new Vector3(GeneralScript.left, GeneralScript.bottom, 0), Player.transform.position);
    }

    [Fact]
    public void FellingATreeNeedsFire1AndScoresItsHealth()
    {
        GeneralScript game = StartRound();
        GameObject tree = Scene.Trees[0];
        int health = tree.GetComponent<Tree>().health;
        float time = game.timetolose;
        WalkInto(tree, 0);
        Assert.Contains(tree, Engine.objects);
        WalkInto(tree, 1);
        Assert.DoesNotContain(tree, Engine.objects);
        Assert.Equal((health, 1), (game.score, game.numTreeDestroyed));
        // The expected time is 1 second less for the ten 0.1-second frames of the two walks, plus
        // the tree's health.
        Assert.Equal(time - 1f + health, game.timetolose, 3);
    }

    [Fact]
    public void RunningOutOfTimeShowsGameOver()
    {
        GeneralScript game = StartRound();
        Frames(60, 0, 0);
        Assert.Equal("COUNTDOWN : 0", game.countdownText.text);
        Assert.Equal(game.gameOver, Scene.Shown(game));
        Assert.False(Player.activeSelf);
    }

    [Fact]
    public void FellingEveryTreeInTimeWins()
    {
        GeneralScript game = StartRound();
        // Scene.Trees is read once into an array, so destroying trees does not disturb the loop,
        // and it includes the scene's own Tree object.
        foreach (GameObject tree in Scene.Trees)
        {
            WalkInto(tree, 1);
        }
        string countdown = game.countdownText.text;
        Frames(60, 0, 0);
        Assert.Equal(countdown, game.countdownText.text);
        Assert.Equal(game.youWin, Scene.Shown(game));
        Assert.False(Player.activeSelf);
    }

    [Fact]
    public void ABetterScoreIsKeptAsTheHighScore()
    {
        GeneralScript game = StartRound();
        WalkInto(Scene.Trees[0], 1);
        string highScore = "HighScore : " + game.score;
        Assert.Equal(highScore, game.highScoreText.text);
        Assert.Equal(highScore, StartRound().highScoreText.text);
    }
}
