/*
 * Shows pack statistics. The static counters are raised by PackTest as packs are generated and,
 * being static, persist across scene loads; Start writes them once into the TextMeshPro field.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StatsPage : MonoBehaviour
{
    public Text textElement;
    [SerializeField]
    private TextMeshPro text;
    public static int packsOpened;
    public static int SRPulled;
    public static int SECPulled;
    public static int AAPulled;
    public static int AALPulled;
    public static int MangaPulled;
    // Start is called before the first frame update
    void Start()
    {
        // Built only in Start, so counts that change while this page is open don't show until it
        // starts again.
        text.text = "Packs Opened: " + 
        StatsPage.packsOpened.ToString() +
        "\n\n" +
        "Super Rares Pulled: " + 
        StatsPage.SRPulled.ToString() +
        "\n\n" +
        "Secret Rares Pulled: " + 
        StatsPage.SECPulled.ToString() +
        "\n\n" +
        "Alt Arts Pulled: " + 
        StatsPage.AAPulled.ToString() +
        "\n\n" +
        "Alt Art Leaders Pulled: " + 
        StatsPage.AALPulled.ToString() +
        "\n\n" +
        "Manga Rares Pulled: " + 
        StatsPage.MangaPulled.ToString() +
        "\n";

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
