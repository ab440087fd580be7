/*
 * Supplies a random word from a fixed list when TypeWordRepair creates a new word.
 */
using UnityEngine;

public class WordGenerator : MonoBehaviour
{
    private static string[] wordList =
    {
        "ggj2020", "avant-garde", "suitcase","superintendent","pronounciation","chiaroscurist","logorrhea",
        "handkerchief", "frequency","subdermatoglyphic","atmosphere","highlight","nonremittal","rotavator",
        "seasonal","abortion", "tenderizer","environmental","squirreled","abstentious"
    };

    public static string GetRandomWord()
    {
        // Random.Range with int arguments excludes the maximum, so index runs from 0 to Length -
        // 1.
        int index = Random.Range(0, wordList.Length);
        string word = wordList[index];

        return word;
    }
}
