/*
 * Moves the wizard each frame and handles what it touches. Censor triggers reopen mashing, clear
 * the bar and reveal the next transparent bridge. Combination triggers clear finishedTyping and
 * spawn a new word. Dead triggers restart the level. Tutorial triggers halve the time scale and
 * show the tutorial for scenes 1 or 2 until FinishTutorial restores the time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WizardMovement : MonoBehaviour
{
    public float moveSpeed = 0.05f;
    /// <summary>
    /// Set in Start from the build index: scenes 1 to 6 give 1 down to 0.5 in steps of 0.1, and
    /// other scenes keep the inspector value.
    /// </summary>
    public float levelDifficulty = 1f;
    public TypeRepair mashType;
    public TypeWordRepair combType;
    public LevelLoader lvlLoad;
    public GameObject tutorial1;
    public GameObject tutorial2;
    // Start is called before the first frame update
    void Start()
    {
        // set difficulty
        if (SceneManager.GetActiveScene().buildIndex == 1)
            levelDifficulty = 1f;
        else if(SceneManager.GetActiveScene().buildIndex == 2)
            levelDifficulty = 0.9f;
        else if (SceneManager.GetActiveScene().buildIndex == 3)
            levelDifficulty = 0.8f;
        else if (SceneManager.GetActiveScene().buildIndex == 4)
            levelDifficulty = 0.7f;
        else if (SceneManager.GetActiveScene().buildIndex == 5)
            levelDifficulty = 0.6f;
        else if (SceneManager.GetActiveScene().buildIndex == 6)
            levelDifficulty = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // At the default 0.05 in scene 3 (factor 0.8), the wizard moves right at 0.04 units per
        // second. BookFlying and GoalsScript overwrite moveSpeed.
        transform.Translate(Vector3.right * moveSpeed * levelDifficulty * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("censor"))
        {
            TypeRepair.canMash = true;
            TypeRepair.typeBarAmount = 0f;
            mashType.NextBridge();
        }

        if (collision.gameObject.CompareTag("censorCombination"))
        {   //Type Combination
            TypeWordRepair.finishedTyping = false ;
            combType.Addword();
        }
            

        if(collision.gameObject.CompareTag("dead"))
        {
            print("playerdead");

            lvlLoad.RestartLevel();

        }

        if (collision.gameObject.CompareTag("tutorial"))
        {
            Time.timeScale = 0.5f;
            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                tutorial1.SetActive(true);
            }

            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                tutorial2.SetActive(true);
            }

            StartCoroutine(FinishTutorial());
        }
    }

    IEnumerator FinishTutorial()
    {
        // With the time scale at 0.5, these 1.5 scaled seconds last about 3 real seconds.
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 1f;
        // Both tutorial objects are hidden whichever scene is running, so both references must be
        // assigned.
        tutorial1.SetActive(false);
        tutorial2.SetActive(false);
    }
}
