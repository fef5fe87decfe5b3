/*
 * Builds one twelve-card pack when the scene starts. decidePack rolls for a single pack type, and
 * the chosen generator fills the static pack array slot by slot while spawning a card prefab from
 * Resources for each code. generateCommons and generateRares are shared by all generators and pick
 * commons and rares without repeats by overwriting used entries with "None". Each spawned card
 * gets its slot number as sorting layer and z offset, plus an AudioSource for its click. Every
 * generator raises StatsPage.packsOpened once, and the hit-card generators also raise their own
 * StatsPage counter.
 */
using UnityEngine;

public class PackTest : MonoBehaviour
{
    /// <summary>
    /// Pool for generateCommons; picked entries become "None" for the rest of this component's
    /// life, so the pool is spent by the one pack built in Start.
    /// </summary>
    string[] commons = {"EB01-004", "EB01-005", "EB01-007", "EB01-009", "EB01-011",
    "EB01-016", "EB01-017", "EB01-018", "EB01-020", "EB01-024", 
    "EB01-025", "EB01-026", "EB01-029", "EB01-030", "EB01-032", 
    "EB01-035", "EB01-036", "EB01-037", "EB01-038", "EB01-041", 
    "EB01-044", "EB01-045", "EB01-047", "EB01-050", "EB01-053", 
    "EB01-055", "EB01-058", "EB01-060"
    };

    /// <summary>
    /// Pool for generateRares, spent the same way as commons.
    /// </summary>
    string[] rares = {"EB01-002", "EB01-003", "EB01-008", "EB01-010", "EB01-013", "EB01-014",
    "EB01-015", "EB01-019", "EB01-023", "EB01-027", "EB01-028", 
    "EB01-031", "EB01-033", "EB01-039", "EB01-042", "EB01-043", 
    "EB01-049", "EB01-051", "EB01-054", "EB01-056", "EB01-059"};
    string[] superRares = {"EB01-006", "EB01-012", "EB01-022", "EB01-034", "EB01-046", "EB01-048", "EB01-052", "EB01-057"};
    string[] secretRares = {"EB01-061"};

    string[] altArts = {"EB01-003_p1", "EB01-006_p1", "EB01-012_p1", 
    "EB01-013_p1", "EB01-022_p1", "EB01-027_p1", 
    "EB01-031_p1", "EB01-034_p1", "EB01-046_p1", 
    "EB01-048_p1", "EB01-049_p1", "EB01-061_p1", 
    "EB01-052_p1", "EB01-056_p1", "EB01-057_p1"
    };
    string[] mangas = {"EB01-006_p2"};

    string[] leaders = {"EB01-001", "EB01-021", "EB01-040"};
    string[] altArtLeaders = {"EB01-001_p1", "EB01-021_p1", "EB01-040_p1"};

    /// <summary>
    /// Slots 0 to 9 hold commons (0 to 8 plus the leader at 9 in a leader pack), slot 10 a rare,
    /// and slot 11 a second rare or the pack's hit card. Every generator writes all twelve slots,
    /// so no code from an earlier pack is left behind.
    /// </summary>
    public static string[] pack = {"None", "None", "None", "None", "None", 
    "None", "None", "None", "None", "None", "None", "None"};

    /// <summary>
    /// aud is the click sound of most cards; SR, AA and manga are handed only to the slot 10 rare
    /// of the matching hit-card pack.
    /// </summary>
    public AudioSource aud;
    public AudioSource SR;
    public AudioSource AA;
    public AudioSource manga;

    void Start()
    {
        decidePack();
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so Random.Range(1, N) gives 1 to N-1 and
    /// each test passes with a chance of 1 in N-1: 1 in 864, then 72, 24, 12, 4 and 4. The tests
    /// run in order and stop at the first hit, so a later type is tried only when all earlier rolls
    /// miss; for example, the leader pack needs five misses and then a 1 in 4 roll.
    /// </summary>
    private void decidePack(){
        //Check Manga
        if(Random.Range(1, 865) == 864){
                
            generateMangaPack();
        }else
            //Check Alt Arts Leader
            if(Random.Range(1, 73) == 72){
                
                generateAALPack();
                
            }else
            //Check Secret
            if(Random.Range(1, 25) == 24){
                generateSecPack();
                
            }else
            //Check Alt Art
            if(Random.Range(1, 13) == 12){
                generateAAPack();
                
            }else
            //Check Super
            if(Random.Range(1, 5) == 4){
                generateSRPack();
                
            }else
            //Check Leader
            if(Random.Range(1, 5) == 4 ){
                generateLeaderPack(false);
                
            }else{
            //Nothin
            generatePack();
        }
    }

    /// <summary>
    /// Plain pack: ten commons in slots 0 to 9 and two rares in slots 10 and 11, all clicking with
    /// aud.
    /// </summary>
    private void generatePack(){
        generateCommons(10);
        generateRares(2, aud);
        StatsPage.packsOpened++;
    }


    /// <summary>
    /// Draws only nine commons so slot 9 is free for a random leader from the Leaders folder, then
    /// two rares fill slots 10 and 11.
    /// </summary>
    private void generateLeaderPack(bool don){
        generateCommons(9);
        int random = Random.Range(0, leaders.Length);
        pack[9] = leaders[random];
        Debug.Log(pack[9]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/Leaders/"
            + leaders[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 9.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 9);
        generateRares(2, aud);
        StatsPage.packsOpened++;
    }

    /// <summary>
    /// Ten commons, one rare in slot 10 that plays SR, then a random superRares code in slot 11
    /// loaded from the SR folder.
    /// </summary>
    private void generateSRPack(){
        generateCommons(10);
        generateRares(1, SR);
        int random = Random.Range(0, superRares.Length);
        pack[11] = superRares[random];

        Debug.Log(pack[11]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/SR/"
            + superRares[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 11.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 11);
        StatsPage.packsOpened++;
        StatsPage.SRPulled++;
    }

    /// <summary>
    /// Same layout as generateSRPack, with slot 11 drawn from altArtLeaders in the AAL folder; its
    /// rare plays AA.
    /// </summary>
    private void generateAALPack(){
        generateCommons(10);
        generateRares(1, AA);
        int random = Random.Range(0, altArtLeaders.Length);
        pack[11] = altArtLeaders[random];
        Debug.Log(pack[11]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/AAL/"
            + altArtLeaders[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 11.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 11);
        StatsPage.packsOpened++;
        StatsPage.AALPulled++;
    }

    /// <summary>
    /// Same layout, with slot 11 drawn from altArts in the AA folder.
    /// </summary>
    private void generateAAPack(){
        generateCommons(10);
        generateRares(1, AA);
        int random = Random.Range(0, altArts.Length);
        pack[11] = altArts[random];
        Debug.Log(pack[11]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/AA/"
            + altArts[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 11.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 11);
        StatsPage.packsOpened++;
        StatsPage.AAPulled++;
    }

    /// <summary>
    /// Same layout; mangas has one entry, so slot 11 is always EB01-006_p2, and the rare plays
    /// manga.
    /// </summary>
    private void generateMangaPack(){
        generateCommons(10);
        generateRares(1, manga);
        int random = Random.Range(0, mangas.Length);
        pack[11] = mangas[random];
        Debug.Log(pack[11]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/Manga/"
            + mangas[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 11.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 11);
        StatsPage.packsOpened++;
        StatsPage.MangaPulled++;
    }

    /// <summary>
    /// Same layout; secretRares has one entry, so slot 11 is always EB01-061, and the rare plays AA
    /// as in the alt-art packs.
    /// </summary>
    private void generateSecPack(){
        generateCommons(10);
        generateRares(1, AA);
        int random = Random.Range(0, secretRares.Length);
        pack[11] = secretRares[random];
        Debug.Log(pack[11]);
        GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/SEC/"
            + secretRares[random]));
        card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + 11.ToString();
        card.GetComponent<CardBehavior>().aud = aud;
        card.transform.position = card.transform.position + new Vector3(0, 0, 11);
        StatsPage.packsOpened++;
        StatsPage.SECPulled++;
    }

    /// <summary>
    /// Fills slots 0 to amount-1 with distinct commons. A draw that lands on a "None" entry is
    /// retried, so amount must not exceed the unused entries or the loop never ends; with 28
    /// commons and at most 10 taken by the one pack built in Start, this holds.
    /// </summary>
    private void generateCommons(int amount){
        for(int i = 0; i < amount; i++){
            int random = Random.Range(0, commons.Length);
            while(commons[random].Equals("None")){
                random = Random.Range(0, commons.Length);
            }
            pack[i] = commons[random];
            Debug.Log(pack[i]);
            // The path is the folder plus the code, so each code needs a matching prefab under
            // Resources with SpriteRenderer and CardBehavior components for the next lines to
            // work.
            GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/Common/"
            + commons[random]));
            card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + i.ToString();
            card.GetComponent<CardBehavior>().aud = aud;
            // Shifts the card along z by its slot index, matching its "Card i" sorting layer.
            card.transform.position = card.transform.position + new Vector3(0, 0, i);
            commons[random] = "None";
            
        }
    }
    /// <summary>
    /// Fills slots from 10 onward with distinct rares using the same "None"-marking draw; amount 2
    /// fills 10 and 11, while amount 1 fills only 10 and leaves 11 for the caller's hit card.
    /// </summary>
    private void generateRares(int amount, AudioSource sfx){
        for(int i = 10; i < 10 + amount; i++){
            int random = Random.Range(0, rares.Length);
            while(rares[random].Equals("None")){
                random = Random.Range(0, rares.Length);
            }
            pack[i] = rares[random];
            Debug.Log(pack[i]);
            GameObject card = Instantiate(Resources.Load<GameObject>("Prefabs/EB01CardPrefabs/Rares/"
            + rares[random]));
            card.GetComponent<SpriteRenderer>().sortingLayerName = "Card " + i.ToString();
            // The rare gets sfx rather than aud, so in hit-card packs the slot 10 rare plays SR,
            // AA or manga when clicked while every other card plays aud.
            card.GetComponent<CardBehavior>().aud = sfx;
            card.transform.position = card.transform.position + new Vector3(0, 0, i);
            Debug.Log("Added" + i.ToString());
            rares[random] = "None";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
