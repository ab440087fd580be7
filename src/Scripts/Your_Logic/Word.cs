/*
 * Holds one target word and a typing cursor, and mirrors progress on its WordDisplay. The display
 * gets the full text on construction and loses one leading letter for each correct key.
 */
using UnityEngine;

[System.Serializable] 
public class Word
{
    public string word;
    public int wordIndex;
    public int typeIndex;

    private WordDisplay display;

    public Word (string _word, WordDisplay _display)
    {
        word = _word;
        typeIndex = 0;

        display = _display;
        display.SetWord(word);
    }

    public char GetNextletter()
    {
        // Valid only while typeIndex is below the word's length; TypeWordRepair drops a word once
        // WordTyped reports it done.
        return word[typeIndex];
    }

    public void TypeLetter()
    {
        typeIndex++;
        display.RemoveLetter();
    }

    public bool WordTyped()
    {
        bool wordTyped = false;

        if(typeIndex >= word.Length)
            wordTyped = true;

        if(wordTyped)
            display.RemoveWord();
        
        return wordTyped;
    }

}
