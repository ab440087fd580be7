using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WordDisplay : MonoBehaviour
{
    public Text wordText;
    // Start is called before the first frame update
    void Start()
    {
        // SetWord runs from the Word constructor right after spawning, before Start, so the prefab
        // must already have wordText assigned.
        wordText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetWord(string word)
    {
        wordText.text = word;
    }

    public void RemoveLetter()
    {
        // Drops the first character to match one typed letter.
        wordText.text = wordText.text.Remove(0,1);
    }

    public void RemoveWord()
    {
        Destroy(gameObject);
    }
}
