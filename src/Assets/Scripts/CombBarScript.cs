using UnityEngine;
using UnityEngine.UI;

public class CombBarScript : MonoBehaviour
{
    public Image Bar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {        
        // The bar is full once the current word is typed; WizardMovement clears the flag at the
        // next combination censor.
        if (TypeWordRepair.finishedTyping == true)
        {
            Bar.fillAmount = 1f;
        }
        else if (TypeWordRepair.finishedTyping == false)
        {
            Bar.fillAmount = 0;
        }
        
        
    }
}
