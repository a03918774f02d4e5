/*
 * Keeps the player's ninja star counters and builds the dojo list of star pack buttons.
 * AddNinjaStars, AddPurchasedNinjaStars and UseNinjaStar change the counters and then ask
 * MissionsManager to check star missions. LoadAllNinjaStarLists parses the semicolon-separated
 * pack list that DialogueUI supplies, sizes the scroll content and creates one NinjaStarButton per
 * row, wiring each to this manager and to NinjasUI and recording its name and description in
 * DialogueUI. Saving is handed to SaveGameManager.
 */
using Ink.Runtime;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NinjaStarManager : MonoBehaviour {

    [Header("Managers")]
    [SerializeField]
    private DialogueUI dialogueUI;
    [SerializeField]
    private NinjasUI ninjasUI;
    [SerializeField]
    private MissionsManager missionsManager;
    [SerializeField]
    private CoinsManager coinsManager;
    [SerializeField]
    private SaveGameManager saveGameManager;

    
    [Header("Dojo: Ninja Stars")]
    [SerializeField]
    private GameObject dojoGetStarsContent; // parent content for getting ninja stars list buttons 
    [SerializeField]
    private GameObject getStarsButtonPrefab;

    // IAP ninja stars identifiers
    public static string[] ninjaStarsIDs = { "double", "5 Ninja Stars", "10 Ninja Stars", "15 Ninja Stars", "25 Ninja Stars", "50 Ninja Stars" };

    private int cost = 0; // Cost of items in coins in Dojo , Used for dialogue parsing of coin costs in dojo
    private int numCoin = 0; // Number of ninja stars in a pack, used for parsing the star pack list
    /// <summary>
    /// spacing is the vertical step between buttons and rectSpacing the content height added per
    /// row in LoadAllNinjaStarLists.
    /// </summary>
    private const float spacing = 90.0f;
    private const float rectSpacing = 50.0f;
    /// <summary>
    /// Shared by both TryParse calls in LoadAllNinjaStarLists and holds only the latest result.
    /// </summary>
    private bool isSuccess = false;

    private bool ninjaStarDoubler = false;
    public bool NinjaStarDoubler
    {
        get { return ninjaStarDoubler; }
        set { ninjaStarDoubler = value; }
    }

    public enum StarButtonUIState { purchased, unpurchased }

    private int stars;
    public int PlayerNinjaStars {
        get { return stars; }
        set { stars = value; }
    }

    private int starsTotal;
    public int StarsTotal
    {
        get { return starsTotal; }
        set { starsTotal = value; }
    }

    private int starsUsed;
    public int StarsUsed
    {
        get { return starsUsed; }
        set { starsUsed = value; }
    }

    /// <summary>
    /// Filled by LoadAllNinjaStarLists in row order; each call appends, and the list is never
    /// cleared here.
    /// </summary>
    [HideInInspector]
    public List<GameObject> getStarsButtons = new List<GameObject>();

    // used for Unity Analytics purchases by ninja star packs
    private int starPack1_NumPurchased;
    public int StarPack1_NumPurchased
    {
        get { return starPack1_NumPurchased; }
        set { starPack1_NumPurchased = value; }
    }

    private int starPack2_NumPurchased;
    public int StarPack2_NumPurchased
    {
        get { return starPack2_NumPurchased; }
        set { starPack2_NumPurchased = value; }
    }

    private int starPack3_NumPurchased;
    public int StarPack3_NumPurchased
    {
        get { return starPack3_NumPurchased; }
        set { starPack3_NumPurchased = value; }
    }

    private int starPack4_NumPurchased;
    public int StarPack4_NumPurchased
    {
        get { return starPack4_NumPurchased; }
        set { starPack4_NumPurchased = value; }
    }

    private int starPack5_NumPurchased;
    public int StarPack5_NumPurchased
    {
        get { return starPack5_NumPurchased; }
        set { starPack5_NumPurchased = value; }
    }

    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// save star data for current and most recent starsTotal
    /// </summary>
    public void SaveStarsData()
    {
        // What is written and where is decided inside SaveGameManager.SaveGameState.
        saveGameManager.SaveGameState();
    }

    /// <summary>
    /// The round's reward comes already doubled by LevelManager.DetermineStarsReward when the doubler
    /// is on, so it is added as given to both the balance and the total.
    /// </summary>
    public void AddNinjaStars(int _num)
    {
        int _add = _num;

        PlayerNinjaStars += _add;
        StarsTotal += _add;

        // AddPurchasedNinjaStars does not make this UI refresh call.
        ninjasUI.UpdateCoinText();

        missionsManager.CheckMissionCompletion(MissionsManager.CheckType.NinjaStar);

    }

    public void AddPurchasedNinjaStars(int _num)
    {
        PlayerNinjaStars += _num;
        StarsTotal += _num;

        missionsManager.CheckMissionCompletion(MissionsManager.CheckType.NinjaStar);
    }

    public void UseNinjaStar()
    {
        // No check is made here, so a balance of 0 becomes -1.
        PlayerNinjaStars--;
        // Writes the field directly, and StarsUsed exposes the same value.
        starsUsed++;

        missionsManager.CheckMissionCompletion(MissionsManager.CheckType.NinjaStar);
    }

    public void LoadAllNinjaStarLists()
    {
        // Each inner list is one pack row, read below as fields 0 to 4: name, star count, ID, cost
        // and description.
        List<List<string>> starPackList = CSVParser.parseCSV(dialogueUI.GetStarList(), ';');
        RectTransform rt = dojoGetStarsContent.GetComponent<RectTransform>();

        // Content height is rectSpacing per row, so six rows give 300, and the content is then
        // moved back to its local origin.
        rt.offsetMax = new Vector2(rt.offsetMax.x, rectSpacing * starPackList.Count);
        rt.localPosition = new Vector2(0f, 0f);

        // Build out clickable getStar_BluePack buttons
        for (int itemCounter = 0; itemCounter < starPackList.Count; itemCounter++)
        {
            List<string> currItem = starPackList[itemCounter];
            GameObject obj = Instantiate(getStarsButtonPrefab);
            obj.transform.SetParent(dojoGetStarsContent.transform);
            // Rows step down by spacing from y = -50: row 0 at -50, row 1 at -140, row 2 at -230.
            obj.transform.localPosition = new Vector3(182.5f, -50.0f - (itemCounter * spacing), 0.0f);
            // SetParent keeps world scale by default, so local scale is reset to 1 afterwards.
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            NinjaStarButton bProp = (NinjaStarButton) obj.GetComponent(typeof(NinjaStarButton));
            getStarsButtons.Add(obj);
            bProp.AttachNinjaStarManager(this);
            bProp.AttachNinjasUI(ninjasUI);

            // Names and descriptions are appended to DialogueUI in the same row order as
            // getStarsButtons.
            bProp.Name = currItem[0];
            dialogueUI.NinjaStarPackNames.Add(currItem[0]);

            // If parsing fails, TryParse sets numCoin to 0 but NinjaStarsNum keeps whatever the
            // prefab had, and only a log is written.
            isSuccess = int.TryParse(currItem[1], out numCoin);
            if (isSuccess)
            {
                bProp.NinjaStarsNum = numCoin;
            } else
            {
                Debug.Log("NinjaStarManager :: Ninja Star number for " + bProp.Name + " in GetNinjaStarsList is not an integer");
            }

            bProp.NinjaStarID = currItem[2];

            // The cost column is handled the same way: a non-integer leaves NinjaStarsCoins as the
            // prefab had it.
            isSuccess = int.TryParse(currItem[3], out cost);
            if (isSuccess)
            {
                bProp.NinjaStarsCoins = cost;
            }
            else
            {
                Debug.Log("NinjaStarManager :: IAP cost for " + bProp.Name + " in GetNinjaStarsList is not an integer");
            }

            dialogueUI.NinjaStarPackDescriptions.Add(currItem[4]);

            // The row whose ID equals ninjaStarsIDs[0] is marked through UpdateStateDoubler when
            // that ID appears in CoinsManager.CoinPurchaseIDs; every other row refreshes its
            // purchase count text instead.
            if(bProp.NinjaStarID == ninjaStarsIDs[0])
            {

                for (int i = 0; i < coinsManager.CoinPurchaseIDs.Count; i++)
                {
                    if (bProp.NinjaStarID == coinsManager.CoinPurchaseIDs[i])
                    {
                        bProp.UpdateStateDoubler();
                        break;
                    }
                }
                bProp.ChangeButtonState();
            } else
            {
                bProp.UpdateNumPurchasedText();
                bProp.ChangeButtonState();
            }
            // Activated last, after every field on the button has been set.
            obj.SetActive(true);

        }
    }
}
