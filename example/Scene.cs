// Stands in for the editor's scene, and runs a frame for each input line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static GeneralScript Load()
    {
        // Every GameObject constructor adds itself to Engine.objects, so clearing the list first
        // drops any earlier scene and lets Load be called again for a new round.
        Engine.objects.Clear();
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.orthographicSize = 5;
        // An orthographic view reaches orthographicSize above and below its centre and that times
        // aspect to each side: 5 up and down, 5 × 16/9 ≈ 8.89 across.
        camera.aspect = 16f / 9;
        GeneralScript game = mainCamera.AddComponent<GeneralScript>();

        GameObject tree = new GameObject("Tree");
        tree.AddComponent<Collider>();
        tree.AddComponent<Tree>();
        game.tree = tree.transform;
        game.gameOver = new GameObject("Game Over");
        game.gameOver.AddComponent<SpriteRenderer>();
        game.youWin = new GameObject("You Win");
        game.youWin.AddComponent<SpriteRenderer>();
        game.countdownText = new GameObject("Countdown").AddComponent<Text>();
        game.ScoreText = new GameObject("Score").AddComponent<Text>();
        game.highScoreText = new GameObject("High Score").AddComponent<Text>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.AddComponent<Player>();
        return game;
    }

    public static GameObject[] Trees => Engine.objects.Where(o => o.GetComponent<Tree>() != null).ToArray();

    /// <summary>
    /// Gives whichever panel has its renderer enabled, gameOver checked first, or null if neither;
    /// both renderers start enabled, so straight after Load, before any frame runs, this gives
    /// gameOver.
    /// </summary>
    public static GameObject Shown(GeneralScript game) => new[] { game.gameOver, game.youWin }.FirstOrDefault(panel => panel.GetComponent<SpriteRenderer>().enabled);

    // Each line is "horizontal vertical fire1"; a number left out counts as 0.
    public static void Main()
    {
        GeneralScript game = Load();
        // Found once while the player is still active; the reference keeps working after it is
        // deactivated, when GameObject.Find would no longer see it.
        GameObject player = GameObject.Find("Player");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The three padded zeros fill in missing numbers: "1" reads as 1 0 0 and an empty line
            // as 0 0 0; numbers past the third are ignored.
            float[] input = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).Concat(new float[3]).ToArray();
            (Input.axes["Horizontal"], Input.axes["Vertical"], Input.axes["Fire1"]) = (input[0], input[1], input[2]);
            Engine.Frame(0.1f);
            Console.WriteLine(string.Join(" | ", game.countdownText.text, game.ScoreText.text, game.highScoreText.text,
                "Player " + player.transform.position,
                "Trees " + string.Join(" ", Trees.Select(o => o.transform.position)),
                Shown(game)?.name));
        }
    }
}
