/*
 * Runs the button-mash repair. Each Space press while canMash is true adds typeBarAmountPlus to a
 * shared static bar. When the bar reaches 1, the bridge child at mashIndex is shown and mashIndex
 * advances. WizardMovement re-enables mashing and clears the bar at each censor trigger, then
 * calls NextBridge.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypeRepair : MonoBehaviour
{
    public int mashIndex = 0;
    public GameObject bridges;
    public GameObject transparantBridges;
    public float typeBarAmountPlus = 0.02f;
    public static bool canMash = true;
    public static float typeBarAmount = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (typeBarAmount >= 1f)
        {
            canMash = false;
            // Capping at 0.99 rather than 0 keeps the bar looking full while stopping this block
            // from firing again on the next frame.
            typeBarAmount = 0.99f;
            bridges.transform.GetChild(mashIndex).gameObject.SetActive(true);
            Debug.Log("Play Audio");
            mashIndex++;
            print(typeBarAmount);
        }

        
        
        
        if (canMash == true)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (typeBarAmount < 1f)
                    typeBarAmount += typeBarAmountPlus;
            }
        }
    }

    public void NextBridge ()
    {
        print("nextbridge");
        transparantBridges.transform.GetChild(mashIndex).gameObject.SetActive(true);
        
    }
}
