/*
 * Plays music and one-shot sounds by spawning a new player object for each call. Update starts
 * music whenever bgmison is false: clip 1 outside the scene named "Main Menu", clip 4 inside it.
 * OnSceneLoaded clears the flag only while clip 4 is the recorded track. Leaving the menu
 * therefore starts clip 1, and the menu track, which was marked to go with its scene, is unloaded.
 * Clip 1 is not marked, so it keeps playing through later loads and is started only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class AudioManager : MonoBehaviour
{
    public List<AudioClip> audioClips;
    public List<GameObject> audioPlayers;
    public GameObject emptyGameObject;
    private int bgmplayingindex;
    
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (bgmplayingindex == 4)
        {
            if (bgmison == true)
                bgmison = false;
        }
    }

    bool bgmison = false;

    // Update is called once per frame
    void Update()
    {
        if (bgmison == false && SceneManager.GetActiveScene().name != "Main Menu")
        {
            PlayAudio(1, true, false);
            bgmison = true;
            bgmplayingindex = 1;
        }

        if(bgmison == false && SceneManager.GetActiveScene().name == "Main Menu")
        {
            PlayAudio(4, true, true);
            bgmison = true;
            bgmplayingindex = 4;
        }
    }

    public void PlayAudio(int i, bool loop, bool destroyOnLoad)
    {
        GameObject player = Instantiate(emptyGameObject, new Vector3(0, 0, 0), Quaternion.identity);
        audioPlayers.Add(player);
        player.AddComponent<AudioSource>();
        player.GetComponent<AudioSource>().clip = audioClips[i];
        player.GetComponent<AudioSource>().volume = 0.5f;
        player.GetComponent<AudioSource>().Play();

        if (loop)
        {
            player.GetComponent<AudioSource>().loop = true;
        }

        // Awake runs when the component is added, so DontDestroyOnLoad applies first and
        // DoDestroyOnLoad can then undo it. A non-looping clip, such as the button sound, destroys
        // its player when it ends.
        player.AddComponent<AudioController>();
        if (destroyOnLoad)
        {
            player.GetComponent<AudioController>().DoDestroyOnLoad();
        }
    }

    public void ButtonClick()
    {
        PlayAudio(3, false, false);
    }
}
