using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartGame()
    {
        // Build index 1 is the first level, where WizardMovement shows tutorial1.
        SceneManager.LoadScene(1);
    }

    public void QuitGame()
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }
}
