using UnityEngine;

public class Tree : MonoBehaviour
{
    public int health;
    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes the max, so health is 1 or 2. That is both the score
        // gained and the seconds added.
        health = Random.Range(1, 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        print("Called");
        //Needs to be touching the tree
        if (other.tag.Equals("Player") && Input.GetAxis("Fire1") == 1f)
        {
            // This fires on each frame of touching with Fire1 fully pressed. Destroy is
            // deferred, so the lines below still run.
            Destroy(gameObject);
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().score += health;
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().timetolose += health;
            //count the number of trees destroyed
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().numTreeDestroyed += 1;
        }
    }
}
