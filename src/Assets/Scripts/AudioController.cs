/*
 * Keeps a spawned audio player alive across scene loads and destroys its game object once its
 * AudioSource stops playing, so a looping clip is never removed here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioController : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameObject.GetComponent<AudioSource>().isPlaying)
        {
            Destroy(gameObject);
            Debug.Log("Destroy");
        }    
    }

    public void DoDestroyOnLoad()
    {
        // Moving the object into the active scene undoes DontDestroyOnLoad, so the next scene load
        // unloads it.
        SceneManager.MoveGameObjectToScene(this.gameObject, SceneManager.GetActiveScene());
    }
}
