using UnityEngine;

public class WordInput : MonoBehaviour
{
    public TypeWordRepair typeWordRepair;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every character typed this frame is passed on in order, so letters from one frame are
        // not dropped.
        string inputString = Input.inputString;

        for(int i=0;i<inputString.Length;i++)
        {
            char letter = inputString[i];
            typeWordRepair.TypeLetter(letter);
        }
    }
}
