/*
 * Holds the game's word pools and picks random entries from them: keyed Word objects grouped into
 * per-category key lists, a list of upper-cased ninja words sorted by length, and UFN words
 * grouped into four difficulty lists. Start must run first, because it creates every container and
 * then fills the ninja and UFN lists from text resources. After that, the Get methods only read
 * these collections, and picks come from UnityEngine.Random.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class WordManager : ManagerBase<WordManager>
{
    public enum eCategories
    {
        General1,
        PopCulture,
        Sports,
        FoodAndDrink,
        WorldTour,
        School,
        Books,
        Technology,
        Science,
        VideoGames,
        Television,
        Movies,
        Music,
        Cartoons,
        Comics,
        Comedy,
        SciFi,
    }

    /// <summary>
    /// Indexed by the enum's integer value, so its order must match eCategories entry for entry;
    /// both have 17 entries.
    /// </summary>
    static string[] categories = { "General 1", "Pop Culture", "Sports", "Food and Drink", "World Tour", "School", "Books", "Technology", "Science", "Video Games", "Television", "Movies", "Music", "Cartoons", "Comic Books", "Comedy", "Sci Fi"};

    static public string CategoryToString(eCategories p_eCategory)
    {
        // Example: Comics (value 14) maps to "Comic Books", so the display name and the enum name
        // need not match.
        return categories[(int)p_eCategory];
    }

    /// <summary>
    /// categoryLists stores keys into this dictionary. Every key in a category list must exist
    /// here, or the indexer in GetNewWords throws.
    /// </summary>
    public Dictionary<string, Word> words;
    /// <summary>
    /// One list of word keys per category, indexed by the eCategories value.
    /// </summary>
    List<string>[] categoryLists;
    /// <summary>
    /// Slot i holds words whose XML difficulty is i + 1.
    /// </summary>
    List<string>[] ufnLists;
    string _version;

    public string version
    {
        get { return _version; }
        set { _version = value; }
    }

    List<string> ninjaWords;

    // Use this for initialization
    void Start()
    {
        words = new Dictionary<string, Word>();
        // Sized from the categories array, so each display name gets its own list.
        categoryLists = new List<string>[categories.Length];
        for (int i = 0; i < categories.Length; i++)
        {
            categoryLists[i] = new List<string>();
        }
        // Each list is created before its loader runs, because the loaders add straight into it.
        ninjaWords = new List<string>();
        LoadNinjaWords();
        ufnLists = new List<string>[MAX_UFN_DIFFICULTY];
        for (int i = 0; i < MAX_UFN_DIFFICULTY; i++)
        {
            ufnLists[i] = new List<string>();
        }
        LoadUFNWords();
    }

    public eCategories[] GetRandomCategories()
    {
        float numToPick = 3.0f;
        List<int> allCategories = new List<int>();

        eCategories[] selectedCategories = new eCategories[(int)numToPick];

        for (int i = 0; i < allCategories.Count; ++i) selectedCategories[i] = (eCategories)allCategories[i];
        return selectedCategories;
    }

    static readonly int MAX_UFN_DIFFICULTY = 4;

    /// <summary>
    /// Difficulty 0 means any difficulty. Returns null only when the category has no unused word at
    /// all. p_iNumValidWords reports the count from whichever pass produced the result.
    /// </summary>
    public Word GetNewWords(eCategories p_eCategory, List<string> p_lUsedWords, out int p_iNumValidWords, int p_iDifficulty = 0)
    {
        int catIndex = (int)p_eCategory;
        List<string> l_lValidCategoryWords = new List<string>();
        foreach (string key in categoryLists[catIndex])
        {
            Word w = words[key];
            if ((p_iDifficulty == 0 || p_iDifficulty == w.m_iDifficulty) && !p_lUsedWords.Contains(w.m_sKey))
            {
                l_lValidCategoryWords.Add(w.m_sKey);
            }
        }

        p_iNumValidWords = l_lValidCategoryWords.Count;

        if (p_iNumValidWords == 0)
        {
            if (p_iDifficulty == 0) return null;
            // Falls back to any difficulty. Example: asking for difficulty 2 with every
            // difficulty-2 word used retries with 0 and counts all unused words.
            return GetNewWords(p_eCategory, p_lUsedWords, out p_iNumValidWords, 0);
        }

        // The int overload excludes the upper bound, so the index is 0 to count - 1.
        int randIndex = UnityEngine.Random.Range(0, p_iNumValidWords);

        Word retVal = words[l_lValidCategoryWords[randIndex]];

        return retVal;
    }

    void LoadXML(eCategories p_eCategory)
    {
    }

    void LoadNinjaWords()
    {
        // Reads one word per line and stores it upper-cased. Null from ReadLine ends the loop.
        TextAsset textAsset = Resources.Load("WordLists/NinjaWords") as TextAsset;
        StringReader reader = new StringReader(textAsset.text);

        String line = null;
        do
        {
            line = reader.ReadLine();
            // The duplicate check compares the upper-cased line, as it is stored.
            if ((line != null) && !ninjaWords.Contains(line.ToUpper()))
            {
                line = line.ToUpper();
                ninjaWords.Add(line);
            }
        } while (line != null);

        // The ascending length order is what GetNinjaWord's index window relies on. List.Sort is
        // not stable, so words of equal length may change order.
        ninjaWords.Sort(CompareStringByLength);
    }

    void LoadUFNWords()
    {
        TextAsset textAsset = Resources.Load("WordLists/UFNWords") as TextAsset;
        // Each word element needs a value attribute and an integer difficulty attribute. Elements
        // missing either, or with a blank value, are dropped.
        XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element: // The node is an element.
                    switch (reader.Name)
                    {
                        case "word":
                            string value = string.Empty;
                            int difficulty = 0;
                            bool isValid = false;
                            // Read the attributes.
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name.Equals("value"))
                                {
                                    value = reader.Value.Trim();
                                }
                                else if (reader.Name.Equals("difficulty"))
                                {
                                    isValid = int.TryParse(reader.Value.Trim(), out difficulty);
                                }
                            }
                            if (isValid && !string.IsNullOrEmpty(value))
                            {
                                // Example: difficulty="3" lands in ufnLists[2]. A difficulty
                                // outside 1 to 4 is outside the array.
                                ufnLists[difficulty - 1].Add(value);
                            }
                            break;
                    }
                    break;
                case XmlNodeType.Text:
                    break;
                case XmlNodeType.EndElement:
                    switch (reader.Name)
                    {
                        case "word":
                            break;
                    }
                    break;
            }
        }
    }


    static int CompareStringByLength(string x, string y)
    {
        // Negative when x is shorter, so the sort puts shorter words first.
        return x.Length - y.Length;
    }   

    public string GetNinjaWord(float p_fTimeRatio, List<string> p_lUsedWords)
    {
        // Words are sorted by length, so a higher time ratio aims at longer words. Example: with
        // 80 words and a ratio of 0.5, the target is 40 and the half range is 10, so the pick
        // falls in indexes 30 to 49.
        int targetIndex = (int)(ninjaWords.Count * p_fTimeRatio);
        // The window spans 2 * halfRange entries, about a quarter of the list.
        int halfRange = ninjaWords.Count / 8;
        // These clamps keep the window inside the list. Example: with 80 words and a ratio of 1.0,
        // the target of 80 becomes 70 and picks fall in 60 to 79.
        if ((targetIndex + halfRange) > ninjaWords.Count) targetIndex = ninjaWords.Count - halfRange;
        if (targetIndex < halfRange) targetIndex = halfRange;

        int newIndex = 0;
        string newNinjaWord = string.Empty;
        // Keeps drawing from the window until it finds a word the caller has not used yet, or
        // takes a used one when the caller has used every word of the window.
        bool allUsed = ninjaWords.GetRange(targetIndex - halfRange, 2 * halfRange).TrueForAll(p_lUsedWords.Contains);
        do
        {
            newIndex = UnityEngine.Random.Range(targetIndex - halfRange, targetIndex + halfRange);
            newNinjaWord = ninjaWords[newIndex];
        } while (!allUsed && p_lUsedWords.Contains(newNinjaWord));
        return newNinjaWord;
    } 

    // Update is called once per frame
    void Update()
    {

    }

    void ListWords()
    {
        Debug.Log("Listing " + words.Count + " words.");
        foreach (KeyValuePair<string, Word> kvp in words)
        {
            Debug.Log(kvp.Value.ToString());
        }
    }

    /// <summary>
    /// Returns an empty string for an unknown key instead of throwing.
    /// </summary>
    public string KeyToWord(string p_strKey)
    {
        if (words.ContainsKey(p_strKey))
        {
            return words[p_strKey].m_sTargetWord;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Takes a zero-based difficulty from 0 to 3, one less than the XML attribute. The int overload
    /// of Random.Range excludes the list count as the upper bound.
    /// </summary>
    public string GetUFNWord(int difficulty)
    {
        int selection = UnityEngine.Random.Range(0, ufnLists[difficulty].Count);
        return ufnLists[difficulty][selection];
    }
}
