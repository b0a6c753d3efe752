using UnityEngine;
using UnityEngine.UI;

public class GeneralScript : MonoBehaviour
{
    /// <summary>
    /// Static so Player can clamp to the view. The values are zero until Start below has run.
    /// </summary>
    public static float right, left, top, bottom; //Camera view
    public Transform tree; //Use in instantiation
    public int numTrees = 4;
    public GameObject gameOver, youWin; //White panel
    public float timetolose = 5;
    public Text countdownText, ScoreText, highScoreText; //UIs
    public int score;
    public int numTreeDestroyed; //Number of trees destroyed
    public bool gameOverb, youWinb;//Check GameOver and Winning status 
    // Start is called before the first frame update
    void Start()
    {
        //We don't lose at initialization
        numTreeDestroyed = 0;
        gameOverb = false;
        youWinb = false;

        //Setting the window viewport
        top = Camera.main.orthographicSize;
        // The half-width is derived from the half-height. For example, orthographicSize 5 at
        // aspect 16/9 gives right ≈ 8.89 and left ≈ -8.89.
        right = top * Camera.main.aspect;
        left = -right;
        bottom = -top;

        //Game not over at initialize and set positions of trees.
        gameOver.GetComponent<SpriteRenderer>().enabled = false;
        youWin.GetComponent<SpriteRenderer>().enabled = false;
        score = 0;
        for(int i = 0; i < numTrees; i++)
        {
            float randomRight = Random.Range(right, left);
            // Trees spawn only in the upper half of the view, away from the player's start on the
            // bottom edge.
            float randomTop = Random.Range(0, top);
            tree.transform.position = new Vector3(randomRight, randomTop, 0);
            Instantiate(tree, tree.transform.position, tree.transform.rotation);

            // This scale is applied to the template after it is copied, so it affects the next
            // tree spawned.
            float randomSize = Random.Range(1.0f, 2.0f);
            tree.transform.localScale = new Vector3(randomSize, randomSize, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //We have the best HighScore
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            // Saved on every frame that beats the stored best, so the best survives a session that
            // ends abruptly.
            PlayerPrefs.SetInt("HighScore", score);
        }

        //If we can still play
        if (timetolose >= 0 && youWinb == false)
        {
            // Once the timer drops below zero or the game is won, it stops changing.
            timetolose -= Time.deltaTime;
            countdownText.text = "COUNTDOWN : " + timetolose;
        }

        //Winning condition
        if (timetolose >= 0 && numTreeDestroyed >= numTrees + 1) //Trees instantiated plus 1 from the tree itself
        {
            // The scene's own tree can also be felled and counted, which is why the count must
            // exceed numTrees.
            youWinb = true;
            countdownText.text = "COUNTDOWN : " + timetolose;
            youWin.GetComponent<SpriteRenderer>().enabled = true;

        }
        //Losing condition
        else if (timetolose < 0)
        {
            gameOverb = true;
            countdownText.text = "COUNTDOWN : 0";
            gameOver.GetComponent<SpriteRenderer>().enabled = true;
        }

        //GameUI Score
        ScoreText.text = "Score : " + score;
        // The default value applies only when no HighScore key exists yet.
        highScoreText.text = "HighScore : " + PlayerPrefs.GetInt("HighScore", score);
    }
}
