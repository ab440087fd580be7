/*
 * Scrolls the map sideways at a speed that falls by speedUp every second, scaled by a level factor
 * running from 1 at level 0 to 2 at level 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatformMove : MonoBehaviour
{
    public float speed = 2;
    public float speedUp = 0.1f;
    public float levelDifficulty = 1f;
    public int level = 0;

    // Start is called before the first frame update
    void Start()
    {
        // set difficulty
        if (level == 0)
            levelDifficulty = 1f;
        else if (level == 1)
            levelDifficulty = 1.2f;
        else if (level == 2)
            levelDifficulty = 1.4f;
        else if (level == 3)
            levelDifficulty = 1.6f;
        else if (level == 4)
            levelDifficulty = 1.8f;
        else if (level == 5)
            levelDifficulty = 2f;
    }

    // Update is called once per frame
    void Update()
    {        
        transform.Translate(Vector3.right *  speed * levelDifficulty * Time.deltaTime);

        // With defaults of 2 and 0.1, speed reaches 0 after 20 seconds, then turns negative and
        // the map reverses direction.
        speed = speed - (speedUp * Time.deltaTime);
    }
}
