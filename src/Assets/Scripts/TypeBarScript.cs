using UnityEngine;
using UnityEngine.UI;

public class TypeBarScript : MonoBehaviour
{
    public Image TypeBar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {     
        // Mirrors the static mash progress that all TypeRepair instances share.
        TypeBar.fillAmount = TypeRepair.typeBarAmount;
        
    }

}
