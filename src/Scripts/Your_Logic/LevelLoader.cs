/*
 * Loads the next scene or reloads the current one by build index after a transition animation.
 * Both entry points first restore a time scale of 1, since tutorials set it to 0.5, and reset the
 * mash and word counters on whichever linked objects are set. LoadLevel shows the transition
 * object, fires the animator's "start" trigger and waits one second before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public Word word;
    public TypeRepair typeRepair;
    public Animator transitionAnim;
    public GameObject sceneTransition = null;

    // Update is called once per frame
    void Update()
    {
        print("wordindex = " + word.wordIndex);
        print("typeindex = " + word.typeIndex);
    }

    public void NextLevel()
    {
        Time.timeScale = 1f;
        if (typeRepair != null)
            typeRepair.mashIndex = 0;
        if (word != null)
        {
            word.wordIndex = 0;
            word.typeIndex = 0;
        }
            
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        enable_scene_transition();
        transitionAnim.SetTrigger("start");
        // WaitForSeconds counts scaled time, so resetting timeScale beforehand keeps this wait at
        // one real second.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(levelIndex);
    }

    public void RestartLevel()
    {
        Time.timeScale = 1f;
        if (typeRepair != null)
            typeRepair.mashIndex = 0;
        if (word != null)
        {
            word.wordIndex = 0;
            word.typeIndex = 0;
        }

        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex));
    }

    /// <summary>
    /// SceneTransitionDisabler calls this to hide the transition overlay again.
    /// </summary>
    public void disable_scene_transition() {
        sceneTransition.SetActive(false);
    }

    public void enable_scene_transition() {
        sceneTransition.SetActive(true);
    }

}
