/*
 * Lets an animation event hide the scene transition through the linked LevelLoader; when no loader
 * is linked, the call does nothing.
 */
using UnityEngine;

public class SceneTransitionDisabler : MonoBehaviour
{
    public GameObject levelLoader = null;

    private void Start() {
        if (levelLoader == null) {
            Debug.Log("level loader is null, and it's okay.");
        }
    }

    public void ANIM_disable_scene_transition() {
        if (levelLoader != null) {
            levelLoader.GetComponent<LevelLoader>().disable_scene_transition();
        }
    }
}
