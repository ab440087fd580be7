/*
 * Places new word objects on bridge canvases. Start takes the bridge container from wordCanvas's
 * grandparent and counts its bridges. SpawnWord places the word under the current canvas, moves
 * wordCanvas to the first child of bridge currentBridge and shows that bridge. TypeWordRepair
 * later calls SetWordCanvas to point at the next bridge.
 */
using UnityEngine;
using UnityEngine.UI;
public class WordSpawner : MonoBehaviour
{
    public GameObject wordPrefab;
    public GameObject bridge;
    public GameObject bridgeParent;
    public Transform wordCanvas;

    public int totalBridge;
    public int currentBridge;

    // Start is called before the first frame update
    void Start()
    {
        bridge = wordCanvas.transform.parent.gameObject;
        bridgeParent = bridge.transform.parent.gameObject;
        totalBridge = bridgeParent.transform.childCount;
        currentBridge = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public WordDisplay SpawnWord()
    {
        GameObject wordObject = Instantiate(wordPrefab, wordCanvas);       
        WordDisplay word = wordObject.GetComponent<WordDisplay>();

        wordCanvas = bridgeParent.transform.GetChild(currentBridge).GetChild(0);
        // With 4 bridges, currentBridge stops at 3, so later spawns keep returning to the last
        // bridge.
        if (currentBridge < totalBridge - 1)
            currentBridge++;

        GameObject bridge = wordCanvas.transform.parent.gameObject;

        bridge.SetActive(true);

        return word;
    }

    public void SetWordCanvas(int wordCanvasIndex)
    {
        wordCanvas = bridgeParent.transform.GetChild(wordCanvasIndex).GetChild(0);
    }
}
