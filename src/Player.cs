/*
 * Moves the player by the input axes, clamps it to the static view bounds that GeneralScript.Start
 * computes, and deactivates it once the GeneralScript on "Main Camera" flags a loss or win.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public GameObject tree;
    public float playerSpeed = 10;
    // Start is called before the first frame update
    void Start()
    {
        // Starts centred horizontally on the bottom edge of the view.
        transform.position = new Vector3(0, GeneralScript.bottom, 0);
    }

    // Update is called once per frame
    void Update()
    {
        //Movements
        float translationX = Input.GetAxis("Horizontal") * (Time.deltaTime * playerSpeed);
        // Scaling by deltaTime gives playerSpeed units per second at full axis input.
        float translationY = Input.GetAxis("Vertical") * (Time.deltaTime * playerSpeed);
        transform.Translate(translationX, translationY, 0);

        //If we are out-of-bound
        if (transform.position.x > GeneralScript.right)
        {
            // Each axis is clamped on its own; with right at 8.9, an x of 9.3 becomes 8.9 and y is
            // unchanged.
            transform.position = new Vector3(GeneralScript.right, transform.position.y, transform.position.z);
        }
        
        if (transform.position.x < GeneralScript.left)
        {
            transform.position = new Vector3(GeneralScript.left, transform.position.y, transform.position.z);
        }

        if (transform.position.y > GeneralScript.top)
        {
            transform.position = new Vector3(transform.position.x, GeneralScript.top, transform.position.z);
        }

        if (transform.position.y < GeneralScript.bottom)
        {
            transform.position = new Vector3(transform.position.x, GeneralScript.bottom, transform.position.z);
        }

        //Only deactivating the player when GG
        if (GameObject.Find("Main Camera").GetComponent<GeneralScript>().gameOverb == true || GameObject.Find("Main Camera").GetComponent<GeneralScript>().youWinb == true)
        {
            // An inactive object gets no further Update calls, so this check stops running once it
            // fires.
            gameObject.SetActive(false);
        }
    }
}
