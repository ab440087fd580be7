/*
 * When the player enters the goal, shows the win text and sets the wizard, map and book to -0.1.
 * After three seconds it asks the assigned LevelLoader for the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoalsScript : MonoBehaviour
{
    public GameObject TextWin;
    public LevelLoader levelLoader;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            TextWin.SetActive(true);
            // These lookups go by name, so the scene needs objects named Wizard, Map and MagicBook
            // carrying these components.
            GameObject.Find("Wizard").GetComponent<WizardMovement>().moveSpeed = -0.1f;
            GameObject.Find("Map").GetComponent<PlatformMove>().speed = -0.1f;
            GameObject.Find("MagicBook").GetComponent<BookFlying>().flyingSpeed = -0.1f;
            StartCoroutine(ENDGAME());
        }
    }
    IEnumerator ENDGAME()
    {
        yield return new WaitForSeconds(3);
        levelLoader.NextLevel();
    }
}
