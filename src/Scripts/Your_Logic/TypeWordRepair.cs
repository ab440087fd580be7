/*
 * Matches typed letters against spawned words. With no active word, a letter picks the first
 * listed word whose next letter matches; after that, only the active word can advance. A finished
 * word is removed, reveals the platform child at wordIndex, moves the spawner to the next word
 * canvas and raises finishedTyping for the combination bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypeWordRepair : MonoBehaviour
{
    public List<Word> words;
    public WordSpawner wordSpawner;

    public GameObject platform;
    
    public static int wordIndex = 0;
    public static bool finishedTyping = false;

    private bool hasActiveWord;
    private Word activeWord;

    // Start is called before the first frame update
    void Start()
    {
        // wordIndex is static, so it keeps its value across scene loads unless reset here.
        wordIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Addword()
    {
        Word word = new Word(WordGenerator.GetRandomWord(),wordSpawner.SpawnWord());
        words.Add(word);
    }

    public void TypeLetter(char letter)
    {
        if(hasActiveWord)
        {
            // A wrong letter is ignored, and progress on the active word is kept.
            if (activeWord.GetNextletter() == letter)
            {
                activeWord.TypeLetter();
            }
        }
        else
        {
            foreach (Word word in words)
            {
                if (word.GetNextletter() == letter)
                {
                    activeWord = word;
                    hasActiveWord = true;
                    word.TypeLetter();
                    break;
                }
            }
        }

        // WordTyped also destroys the word's display when it returns true.
        if(hasActiveWord && activeWord.WordTyped())
        {
            hasActiveWord = false;
            finishedTyping = true;
            Debug.Log("Play Audio");
            words.Remove(activeWord);
            platform.transform.GetChild(wordIndex).gameObject.SetActive(true);
            wordSpawner.SetWordCanvas(wordIndex + 1);
            wordIndex++;
        }
    }
}
