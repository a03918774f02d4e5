/*
 * Builds the dojo's scrollable column of word-list buttons from a semicolon-separated table
 * supplied by DialogueUI, giving each button a name, cost, keyword, icon and a purchased or
 * unpurchased look. Purchased lists are mirrored into a second selection panel. A list counts as
 * purchased when its keyword is one of the first two in wordListsKeywords, when the button already
 * reports IsPurchased, or when CoinsManager.CoinPurchaseIDs contains its keyword. LoadAllWordLists
 * fills wordListButtons, which RefreshButtonStates, LoadPurchasedWordLists and the most-used
 * queries all walk, so it must run first. UpdateTimesUsed bumps per-category counters that the
 * most-used queries read back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine.Events;

public class WordListsManager : MonoBehaviour
{ 
    /// <summary>
    /// Stored in each button's wlButtonState. UpdateButtonState compares against it so that a state
    /// method runs only on a change, and LoadPurchasedWordLists copies only buttons marked
    /// Purchased.
    /// </summary>
    public enum WordListButtonUIState
    {
        None,
        Unpurchased,
        Purchased
    }

    private string chosenCategory;
    /// <summary>
    /// Order matters. Index i is matched to the i-th TimesUsed counter in UpdateTimesUsed and the
    /// most-used queries, entries 0 and 1 are always treated as purchased, and GetWordListIndex
    /// parses the number before the first underscore.
    /// </summary>
    public static List<string> wordListsKeywords = new List<string>{ "0_wordlist_general1", "1_wordlist_popculture", "2_wordlist_sports", "3_wordlist_foodanddrink", "4_wordlist_worldtour", "5_wordlist_school", "6_wordlist_books", "7_wordlist_technology", "8_wordlist_science", "9_wordlist_videogames", "10_wordlist_television", "11_wordlist_movies", "12_wordlist_music", "13_wordlist_cartoons", "14_wordlist_comics", "15_wordlist_comedy", "16_wordlist_scifi"};

    [Header("Prefabs")]
    public GameObject dojoWordListButtonPrefab;
    public GameObject selectWordListButtonPrefab;

    [SerializeField] private DialogueUI dialogueUI;
    [SerializeField] private NinjasUI ninjasUI;
    [SerializeField] private CoinsManager coinsManager;
    [SerializeField] private GameObject dojoWordListsContent;
    [SerializeField] private GameObject selectWordListsContent;

    /// <summary>
    /// Vertical step between rows. Dojo row i sits at y = -40 - 90*i, and selection row i sits at y
    /// = -60 - 90*i.
    /// </summary>
    private const float spacing = 90.0f; // for standard buttons
    /// <summary>
    /// Height per row of the dojo content rect; 17 rows give 75*17 = 1275.
    /// </summary>
    private const float rectSpacing = 75.0f; // for standard buttons
    private const float rectSpacing_purch = 9.0f; // for purchased buttons
    private const int lengthWord = 20;

    /// <summary>
    /// Scratch target for int.TryParse in LoadAllWordLists; only copied to a button when parsing
    /// succeeds.
    /// </summary>
    private int intCost;

    public List<GameObject> wordListButtons = new List<GameObject>();
    public List<GameObject> purchasedWordListButtons = new List<GameObject>();
    private WordListButton currList;

    /// <summary>
    /// One usage counter per keyword in wordListsKeywords, each starting at 0 and only incremented
    /// by UpdateTimesUsed.
    /// </summary>
    public int General1_TimesUsed { get; set; }
    public int PopCulture_TimesUsed { get; set; }
    public int Sports_TimesUsed { get; set; }
    public int FoodDrink_TimesUsed { get; set; }
    public int WorldTour_TimesUsed { get; set; }
    public int School_TimesUsed { get; set; }
    public int Books_TimesUsed { get; set; }
    public int Technology_TimesUsed { get; set; }
    public int Science_TimesUsed { get; set; }
    public int VideoGames_TimesUsed { get; set; }
    public int TVShows_TimesUsed { get; set; }
    public int Movies_TimesUsed { get; set; }
    public int Music_TimesUsed { get; set; }
    public int Cartoons_TimesUsed { get; set; }
    public int ComicBooks_TimesUsed { get; set; }
    public int Comedy_TimesUsed { get; set; }
    public int SciFi_TimesUsed { get; set; }

    public string ChosenCategory
    {
        get { return chosenCategory; }
        set { chosenCategory = value; }
    }

    private void Start() 
    {
    }

    /// <summary>
    /// Loads the small, medium and large file of every keyword, first in English and then in
    /// French, so that over-long lines are logged.
    /// </summary>
    private void CheckWordLists()
    {
        WordListUtilities wlu = new WordListUtilities();
        for (int i = 0; i < wordListsKeywords.Count; i++)
        {
            CheckWordList(wordListsKeywords[i], "_small", SelectedLanguage.Language.English);
            CheckWordList(wordListsKeywords[i], "_medium", SelectedLanguage.Language.English);
            CheckWordList(wordListsKeywords[i], "_large", SelectedLanguage.Language.English);
        }

        for (int i = 0; i < wordListsKeywords.Count; i++)
        {
            CheckWordList(wordListsKeywords[i], "_small", SelectedLanguage.Language.French);
            CheckWordList(wordListsKeywords[i], "_medium", SelectedLanguage.Language.French);
            CheckWordList(wordListsKeywords[i], "_large", SelectedLanguage.Language.French);
        }
    }

    private void CheckWordList(string wordListName, string size, SelectedLanguage.Language language)
    {
        // For example, "2_wordlist_sports" with "_small" gives
        // "WordLists/2_wordlist_sports_small", and in French
        // "WordLists/French/2_wordlist_sports_small".
        string path = "WordLists/" + wordListName + size;
        if (language == SelectedLanguage.Language.French)
        {
            path = "WordLists/French/" + wordListName + size;
        }
        List<string> fullWordList = new List<string>();
        // The resource must exist and be a TextAsset; otherwise the cast yields null and reading
        // .text throws.
        StringReader reader = new StringReader((UnityEngine.Resources.Load(path) as TextAsset).text);
        string curline;

        // Stores the whole word list text
        while ((curline = reader.ReadLine()) != null)
        {
            // Lines longer than 25 characters are logged and left out of the collected list.
            if (curline.Length > 25)
            {
                Debug.LogWarning("line is too long " + path + " " + curline);
                continue;
            }

            fullWordList.Add(curline);
        }
        reader.Close();
    }

    public void LoadAllWordLists()
    {
        // Each row is split on ';' into fields read as [0] name, [1] cost, [2] keyword and [3]
        // description, so every row needs at least four fields.
        List<List<string>> loadedWordLists = CSVParser.parseCSV(dialogueUI.GetWordList(), ';');

        // A count mismatch is only logged; loading continues, and buttons without a matching
        // sprite keep their default icon.
        if (loadedWordLists.Count != ninjasUI.WordListImages.Count)
        {
            Debug.Log("WordListsManager :: NinjaWordLists.txt is not the same length as wordListImages in NinjasUI");
        }

        RectTransform rect = dojoWordListsContent.GetComponent<RectTransform>();
        // Sizes the scroll content to the row count before the rows are added, then resets it to
        // the top.
        rect.offsetMax = new Vector2(rect.offsetMax.x, rectSpacing * loadedWordLists.Count);
        rect.localPosition = new Vector2(0, 0);

        for (int i = 0; i < loadedWordLists.Count; i++)
        {
            List<string> tempLoadedWordList = loadedWordLists[i];
            GameObject newButton = GameObject.Instantiate(dojoWordListButtonPrefab) as GameObject;
            newButton.transform.SetParent(dojoWordListsContent.transform, false);
            // Rows step down by spacing; row 0 is at y -40 and row 2 at y -220.
            newButton.transform.localPosition = new Vector3(183, -40.0f - (i * spacing), 0);
            newButton.transform.localScale = new Vector3(1, 1, 1);
            // The component is looked up in the prefab's children here, but RefreshButtonStates
            // and the queries below use GetComponent on the root, so the prefab must carry
            // WordListButton on its root object.
            WordListButton btn = newButton.GetComponentInChildren(typeof(WordListButton)) as WordListButton;
            wordListButtons.Add(newButton);

            btn.AttachCoinsManager(coinsManager);
            btn.AttachNinjasUI(ninjasUI);
            // Names and descriptions are appended in row order, so index i in DialogueUI matches
            // button i; calling this method again appends a second copy.
            dialogueUI.WordListNames.Add(tempLoadedWordList[0]);  // Load names into dialogue
            btn.Name = tempLoadedWordList[0]; // Assign Name
            bool result = int.TryParse(tempLoadedWordList[1], out intCost); // assign word cost to int
            // On a parse failure the button's Cost is left as it was and only a log line is
            // written.
            if(result)
            {
                btn.Cost = intCost;
            }
            else
            {
                Debug.Log("WordListsManager :: Cost for " + btn.Name + " in NinjaWordLists is not an integer");
            }
            btn.Keyword = tempLoadedWordList[2]; // Assign Keyword to load json file later
            dialogueUI.WordListDescriptions.Add(tempLoadedWordList[3]); // Load description into dialogue

            // Looks up the icon by keyword, then sets the purchased look, which may zero the cost
            // just assigned.
            FindWordListIcon(btn);
            // find how many words are unlocked
            UpdateButtonState(btn);
            newButton.SetActive(true);
        }
    }


    // === CoinManager integration ===

    // This is to check whether we should be hiding this WordListButton
    private bool CheckifPurchasedCoin(WordListButton btn)
    {
        bool isPurchased = false;

        // the first condition is incase u try to revisit the unlocked WL screen without having purchased any WL's ever.
        // the second condition checks if this Keyword is one of the purchased CoinWLs   
        if (coinsManager.CoinPurchaseIDs.Count != 0 && btn.Keyword != wordListsKeywords[0] && btn.Keyword != wordListsKeywords[1])
        {
            for(int i = 0; i < coinsManager.CoinPurchaseIDs.Count; i++)
            {
                if (coinsManager.CoinPurchaseIDs[i] == btn.Keyword)
                {
                    isPurchased = true;
                    break;
                }
            }
        }

        return isPurchased;
    }
    // === End of CoinManager integration ===

    // This function updates whether the WordListButton in the Dojo should show purchased or unpurchased graphics
    private void UpdateButtonState(WordListButton btn)
    {

        // Any one of four conditions marks the list purchased: keyword 0, keyword 1, the button's
        // own IsPurchased flag, or a coin-purchase match.
        if (btn.Keyword == wordListsKeywords[0] || btn.Keyword == wordListsKeywords[1] || btn.IsPurchased || CheckifPurchasedCoin(btn)) // the first two word lists are always purchased
        {
            // Only on a change of state does it set IsPurchased, zero the cost and switch
            // graphics, so repeated refreshes leave an already-purchased button untouched.
            if (btn.wlButtonState != WordListButtonUIState.Purchased) // if the state is not already set    
            {
                btn.IsPurchased = true;
                btn.Cost = 0;
                btn.PurchasedState();
            }
        }
        else // unpurchased
        {
            if (btn.wlButtonState != WordListButtonUIState.Unpurchased)
            {
                btn.UnpurchasedState();
            }
        }

    }

    /// <summary>
    /// Re-runs the purchase check on every dojo button, for example after CoinPurchaseIDs changes.
    /// </summary>
    public void RefreshButtonStates()
    {
        for (int i = 0; i < wordListButtons.Count; i++)
        {
            WordListButton btn = wordListButtons[i].GetComponent<WordListButton>();
            UpdateButtonState(btn);
        }
    }


    // find the right image icon associated with the keyword key
    private void FindWordListIcon(WordListButton btn)
    {
        // For example, keyword "2_wordlist_sports" looks for the sprite
        // "MasterDojoAtlas_WordLists_2_wordlist_sports". When no sprite matches, Icon is left
        // unchanged.
        string curName = "MasterDojoAtlas_WordLists_" + btn.Keyword;
        for (int i = 0; i < ninjasUI.WordListImages.Count; i++)
        {
            if (ninjasUI.WordListImages[i].name == curName)
            {
                Sprite tempImg = ninjasUI.WordListImages[i];
                btn.Icon = tempImg;
                break;
            }
        }
    }

    /// <summary>
    /// Keywords that are not in wordListsKeywords change no counter.
    /// </summary>
    public void UpdateTimesUsed(string keyword)
    {
        if (keyword == wordListsKeywords[0])
        {
            General1_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[1])
        {
            PopCulture_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[2])
        {
            Sports_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[3])
        {
            FoodDrink_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[4])
        {
            WorldTour_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[5])
        {
            School_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[6])
        {
            Books_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[7])
        {
            Technology_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[8])
        {
            Science_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[9])
        {
            VideoGames_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[10])
        {
            TVShows_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[11])
        {
            Movies_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[12])
        {
            Music_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[13])
        {
            Cartoons_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[14])
        {
            ComicBooks_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[15])
        {
            Comedy_TimesUsed++;
        }
        else if (keyword == wordListsKeywords[16])
        {
            SciFi_TimesUsed++;
        }
    }

    /// <summary>
    /// Scans buttons in dojo order and keeps a new leader only on a strictly higher count, so the
    /// earlier button wins a tie. For example, with Sports and Music both at 3, Sports is returned
    /// because it comes first. Counters at 0 never win, so "None" comes back when nothing has been
    /// used.
    /// </summary>
    public string FindMostUsedWordList()
    {
        string wlName = string.Empty;
        int ctr = 0;
        for (int i = 0; i < wordListButtons.Count; i++)
        {
            WordListButton btn = wordListButtons[i].GetComponent<WordListButton>();
            if (btn.Keyword == wordListsKeywords[0] && ctr < General1_TimesUsed)
            {
                ctr = General1_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[1] && ctr < PopCulture_TimesUsed)
            {
                ctr = PopCulture_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[2] && ctr < Sports_TimesUsed)
            {
                ctr = Sports_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[3] && ctr < FoodDrink_TimesUsed)
            {
                ctr = FoodDrink_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[4] && ctr < WorldTour_TimesUsed)
            {
                ctr = WorldTour_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[5] && ctr < School_TimesUsed)
            {
                ctr = School_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[6] && ctr < Books_TimesUsed)
            {
                ctr = Books_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[7] && ctr < Technology_TimesUsed)
            {
                ctr = Technology_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[8] && ctr < Science_TimesUsed)
            {
                ctr = Science_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[9] && ctr < VideoGames_TimesUsed)
            {
                ctr = VideoGames_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[10] && ctr < TVShows_TimesUsed)
            {
                ctr = TVShows_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[11] && ctr < Movies_TimesUsed)
            {
                ctr = Movies_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[12] && ctr < Music_TimesUsed)
            {
                ctr = Music_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[13] && ctr < Cartoons_TimesUsed)
            {
                ctr = Cartoons_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[14] && ctr < ComicBooks_TimesUsed)
            {
                ctr = ComicBooks_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[15] && ctr < Comedy_TimesUsed)
            {
                ctr = Comedy_TimesUsed;
                wlName = btn.Name;
            }
            else if (btn.Keyword == wordListsKeywords[16] && ctr < SciFi_TimesUsed)
            {
                ctr = SciFi_TimesUsed;
                wlName = btn.Name;
            }
        }
        if (wlName == string.Empty)
        {
            return "None";
        }
        return wlName;
    }

    /// <summary>
    /// Uses the same scan as FindMostUsedWordList but returns the icon. When no list has been used,
    /// or the winner's Icon is null, it returns the first button's icon, so wordListButtons must
    /// hold at least one entry.
    /// </summary>
    public Sprite FindMostUsedWordList_Icon()
    {
        WordListButton btn = null;
        Sprite icon = null;
        int ctr = 0;
        for (int i = 0; i < wordListButtons.Count; i++)
        {
            WordListButton temp = wordListButtons[i].GetComponent<WordListButton>();
            if (temp.Keyword == wordListsKeywords[0] && ctr < General1_TimesUsed)
            {
                ctr = General1_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[1] && ctr < PopCulture_TimesUsed)
            {
                ctr = PopCulture_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[2] && ctr < Sports_TimesUsed)
            {
                ctr = Sports_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[3] && ctr < FoodDrink_TimesUsed)
            {
                ctr = FoodDrink_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[4] && ctr < WorldTour_TimesUsed)
            {
                ctr = WorldTour_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[5] && ctr < School_TimesUsed)
            {
                ctr = School_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[6] && ctr < Books_TimesUsed)
            {
                ctr = Books_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[7] && ctr < Technology_TimesUsed)
            {
                ctr = Technology_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[8] && ctr < Science_TimesUsed)
            {
                ctr = Science_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[9] && ctr < VideoGames_TimesUsed)
            {
                ctr = VideoGames_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[10] && ctr < TVShows_TimesUsed)
            {
                ctr = TVShows_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[11] && ctr < Movies_TimesUsed)
            {
                ctr = Movies_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[12] && ctr < Music_TimesUsed)
            {
                ctr = Music_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[13] && ctr < Cartoons_TimesUsed)
            {
                ctr = Cartoons_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[14] && ctr < ComicBooks_TimesUsed)
            {
                ctr = ComicBooks_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[15] && ctr < Comedy_TimesUsed)
            {
                ctr = Comedy_TimesUsed;
                icon = temp.Icon;
            }
            else if (temp.Keyword == wordListsKeywords[16] && ctr < SciFi_TimesUsed)
            {
                ctr = SciFi_TimesUsed;
                icon = temp.Icon;
            }
        }
        if (icon == null)
        {
            btn = wordListButtons[0].GetComponent<WordListButton>();
            ctr = General1_TimesUsed;
            icon = btn.Icon;
            
            return icon; // default to the GR1 icon
        }
        return icon;
    }

    /// <summary>
    /// Walks the dojo buttons in order and mirrors each purchased one into the selection panel,
    /// matching existing selection buttons by Name so no list is added twice. Each match is moved,
    /// and each list without a match gets a new button. ctr counts purchased lists placed so far,
    /// so they stack without gaps; the third is placed at y = -60 - 180 = -240.
    /// </summary>
    public void LoadPurchasedWordLists()
    {
        int ctr = 0;
        for (int i = 0; i < wordListButtons.Count; i++)
        {
            WordListButton btn = wordListButtons[i].GetComponent<WordListButton>();
            bool hasMatch = false;
            GameObject temp = null;
            SelectedWordListButton tempScript = null;
            if(btn.wlButtonState == WordListButtonUIState.Purchased) 
            {
                // On the first call no selection buttons exist yet, so every purchased list is
                // created.
                if (purchasedWordListButtons.Count != 0) // need this in case its first time
                {
                    for(int j = 0; j < purchasedWordListButtons.Count; j++)
                    {
                        tempScript = purchasedWordListButtons[j].GetComponent<SelectedWordListButton>();
                        if (btn.Name == tempScript.Name)
                        {
                            hasMatch = true;
                            temp = purchasedWordListButtons[j];
                            break;
                        }
                    }
                }

                if (!hasMatch)
                {
                    GameObject newButton = GameObject.Instantiate(selectWordListButtonPrefab) as GameObject;
                    // The parent is set while keeping world position, and then the scale and local
                    // position are overwritten, so the final placement comes from the next two
                    // lines.
                    newButton.transform.SetParent(selectWordListsContent.transform);
                    newButton.transform.localScale = new Vector3(1, 1, 1);
                    newButton.transform.localPosition = new Vector3(190.0f, -60 - (ctr * spacing), 0.0f);
                    SelectedWordListButton purchasedList = (SelectedWordListButton)newButton.GetComponentInChildren(typeof(SelectedWordListButton));
                    purchasedList.Name = btn.Name;
                    purchasedList.Keyword = btn.Keyword;
                    purchasedList.Icon = btn.Icon;
                    newButton.SetActive(true);
                    purchasedWordListButtons.Add(newButton);
                    
                    ctr = ctr + 1;
                    Debug.Log("WordListsManager :: new word list " + purchasedList.Name + " was loaded into ninja game");
                }
                else
                {
                    // Existing buttons are repositioned, so a list purchased since the last call
                    // shifts the rows after it down.
                    temp.transform.localPosition = new Vector3(190.0f, -60 - (ctr * spacing), 0.0f);
                    ctr = ctr + 1;
                    Debug.Log("WordListsManager :: word list " + tempScript.Name + " is already loaded into ninja game");
                }

            }
        }
    }

    /// <summary>
    /// Returns the number before the first underscore, so "16_wordlist_scifi" gives 16. With no
    /// underscore, or an underscore at index 0, only the first character is parsed, and a failed
    /// parse gives 0.
    /// </summary>
    private int GetWordListIndex(string keyword)
    {
        int result = 0;
        int separator = keyword.IndexOf('_');
        string indexText = separator > 0 ? keyword.Substring(0, separator) : keyword.Substring(0,1);
        bool parsed = int.TryParse(indexText, out result);

        if(parsed)
        {
            return result;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Comparison for List.Sort that orders selection buttons by their keyword's numeric prefix, so
    /// "10_..." comes after "9_..." rather than in string order.
    /// </summary>
    private int SortByIndex(GameObject go1, GameObject go2)
    {
        int one = GetWordListIndex(go1.GetComponent<SelectedWordListButton>().Keyword);
        int two = GetWordListIndex(go2.GetComponent<SelectedWordListButton>().Keyword);
        
        return one.CompareTo(two);
    }

}
