/*
 * Moves the book sideways at flyingSpeed scaled by a per-level factor and reacts to two trigger
 * tags. The win trigger speeds the book and wizard up to 5 and loads the next scene after one
 * second. The end-game trigger sets the wizard to 1.5 and the book to -1.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BookFlying : MonoBehaviour
{
    public float flyingSpeed = -0.1f;
    public float levelDifficulty = 1f;
    /// <summary>
    /// Read once in Start: levels 0 to 5 map to factors 1 down to 0.5 in steps of 0.1, and any
    /// other value leaves levelDifficulty as set in the inspector.
    /// </summary>
    public int level = 0;


    // Start is called before the first frame update
    void Start()
    {
        // set difficulty
        if (level == 0)
            levelDifficulty = 1f;
        else if (level == 1)
            levelDifficulty = 0.9f;
        else if (level == 2)
            levelDifficulty = 0.8f;
        else if (level == 3)
            levelDifficulty = 0.7f;
        else if (level == 4)
            levelDifficulty = 0.6f;
        else if (level == 5)
            levelDifficulty = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // At the default -0.1 and level 2 (factor 0.8), the book drifts left at 0.08 units per
        // second.
        transform.Translate(Vector3.right * flyingSpeed * levelDifficulty * Time.deltaTime);     
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("censorWin"))
        {
            GameObject.Find("Wizard").GetComponent<WizardMovement>().moveSpeed = 5f;
            flyingSpeed = 5f;
            StartCoroutine(LevelNext());
        }

        if (collider.CompareTag("censorendgame"))
        {
            GameObject.Find("Wizard").GetComponent<WizardMovement>().moveSpeed = 1.5f;
            flyingSpeed = -1.5f;
        }
    }

    IEnumerator LevelNext()
    {
        yield return new WaitForSeconds(1);

        // The scene must contain an object named LevelLoader with that component.
        GameObject.Find("LevelLoader").GetComponent<LevelLoader>().NextLevel();
    }
}
