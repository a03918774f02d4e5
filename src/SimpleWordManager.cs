/*
 * Loads word lists from text assets under Resources and hands out their words one at a time.
 * Assets come from "WordLists/", or from "WordLists/French/" when the language is French.
 * InitializeWordLists fills three lists from the files wordList + "_small", "_medium" and
 * "_large". Each list is lowercased, de-duplicated and sorted by length, then passed through
 * WordListUtilities.MakeShuffledSizedList. The method also resets one read cursor per size, and
 * getNextWord advances the cursor for the size asked for. initializeWordListTest and the debug
 * list use the single selectedWordList and currentWordIndex instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class SimpleWordManager
{
    public enum KeyboardButtons
    {
        LetterKey,
        SpaceKey

    };


    //Word list
    private string[] debugWordList; //Use this if you want to override the current word list
    public List<string> selectedWordList = new List<string>();
    public List<string>selectedWordList_small = new List<string>();
    public List<string>selectedWordList_medium = new List<string>();
    public List<string>selectedWordList_large = new List<string>();
    public enum wordListSizes
    {
        small,
        medium,
        large
    }
    /// <summary>
    /// The entries are indexed in wordListSizes order: 0 is small, 1 is medium, 2 is large.
    /// </summary>
    private string[] wordListSizeKeywords = { "_small", "_medium", "_large" };

    //Word Tracking 
    private int currentWordIndex;
    private int currentWordIndex_small;
    private int currentWordIndex_medium;
    private int currentWordIndex_large;

    public void initializeDebugWordList()
    {
        // This has to run before getDebugNextWord, which reads debugWordList.Length.
        debugWordList = new string[8];
        debugWordList[0] = "this";
        debugWordList[1] = "lists";
        debugWordList[2] = "the";
        debugWordList[3] = "words";
        debugWordList[4] = "player";
        debugWordList[5] = "needs";
        debugWordList[6] = "to";
        debugWordList[7] = "type";

        currentWordIndex = 0;
    }



    public void initializeWordListTest(string wordList,SelectedLanguage.Language language)
    {
        selectedWordList.Clear();
        // For example, wordList "animals" loads "WordLists/animals", or "WordLists/French/animals"
        // in French. If no TextAsset exists at that path, mytxtData is null and reading .text
        // throws.
        string folder = "WordLists/" + wordList;
        if (language == SelectedLanguage.Language.French)
        {
            folder = "WordLists/French/" + wordList;
        }
        TextAsset mytxtData = Resources.Load(folder) as TextAsset;
        StringReader reader = new StringReader(mytxtData.text);
        string lineOfData = null;
        // ReadLine returns null only at the end of the text. An empty line comes back as "", so
        // the first empty line is kept and later ones are rejected as duplicates.
        do
        {
            lineOfData = reader.ReadLine();
            if (lineOfData != null)
            {
                // The duplicate check compares the lowercased line, so "Cat" and "cat" are one
                // word; repeats are rejected and logged.
                if (!selectedWordList.Contains(lineOfData.ToLower()))
                {
                    lineOfData = lineOfData.ToLower();
                    selectedWordList.Add(lineOfData);
                    // A line over 20 characters is still added; it is only logged.
                    if (lineOfData.Length > 20)
                    {
                        Debug.LogError("line is too long " + wordList + " " + lineOfData);
                    }
                }
                else
                {
                    Debug.LogError("line already exists " + wordList + " " + lineOfData);
                }
            }

        } while (lineOfData != null);

        // List.Sort is not stable, so words of equal length may come out in any order relative to
        // each other.
        selectedWordList.Sort(CompareStringByLength);

        // The sorted list is replaced by the list makeRandomWordList returns, with 5 as its first
        // argument.
        selectedWordList = WordListUtilities.makeRandomWordList(5, selectedWordList);


        currentWordIndex = 0;
    }

    //returns the difference of the strings lengths in order to sort a list by string length. 
    private static int CompareStringByLength(string x, string y)
    {
        // A shorter x gives a negative result, so shorter words sort first. For example, "to"
        // against "words" gives 2 - 5 = -3.
        return x.Length - y.Length;
    }

    public void InitializeWordLists(string wordList,SelectedLanguage.Language language)
    {

        LoadWordList(wordList, wordListSizeKeywords[0], selectedWordList_small, language);
        // LoadWordList fills whatever list the field holds at the time of the call, and the field
        // is then replaced by the returned list. Loading therefore has to come before the
        // reassignment.
        selectedWordList_small = WordListUtilities.MakeShuffledSizedList(20, selectedWordList_small);

        LoadWordList(wordList, wordListSizeKeywords[1], selectedWordList_medium,language);
        selectedWordList_medium = WordListUtilities.MakeShuffledSizedList(30, selectedWordList_medium);

        LoadWordList(wordList, wordListSizeKeywords[2], selectedWordList_large,language);
        selectedWordList_large = WordListUtilities.MakeShuffledSizedList(30, selectedWordList_large);


        currentWordIndex_small = 0;
        currentWordIndex_medium = 0;
        currentWordIndex_large = 0;
    }

    private void LoadWordList(string wordList, string wordListSize, List<string> _selectedWordList,SelectedLanguage.Language language)
    {
        _selectedWordList.Clear();
        string languageFolder = string.Empty;

        if (language == SelectedLanguage.Language.French)
        {
            languageFolder = "WordLists/French/";
        }
        else
        {
            languageFolder = "WordLists/";
        }

        TextAsset mytxtData = Resources.Load(languageFolder + wordList + wordListSize) as TextAsset;
        StringReader reader = new StringReader(mytxtData.text);
        string lineOfData = null;
        do
        {
            lineOfData = reader.ReadLine();
            if (lineOfData != null)
            {
                // This uses the same lowercase duplicate check as initializeWordListTest but logs
                // nothing and has no length limit.
                if (!_selectedWordList.Contains(lineOfData.ToLower()))
                {
                    lineOfData = lineOfData.ToLower();
                    _selectedWordList.Add(lineOfData);
                }
            }

        } while (lineOfData != null);

        _selectedWordList.Sort(CompareStringByLength);
    }

    public string getNextWord(wordListSizes currentSize)
    {
        string nextWord = "NO_MORE_WORDS";
        // Each branch also checks its own cursor. An exhausted size falls through to the else,
        // which logs an error and returns "NO_MORE_WORDS". For example, with 20 small words, the
        // 21st small request gets the sentinel. Cursors reset only in InitializeWordLists.
        if (currentSize == wordListSizes.small && currentWordIndex_small < selectedWordList_small.Count)
        {
            nextWord = selectedWordList_small[currentWordIndex_small];
            currentWordIndex_small = currentWordIndex_small + 1;
        }
        else if (currentSize == wordListSizes.medium && currentWordIndex_medium < selectedWordList_medium.Count)
        {
            nextWord = selectedWordList_medium[currentWordIndex_medium];
            currentWordIndex_medium = currentWordIndex_medium + 1;
        }
        else if (currentSize == wordListSizes.large && currentWordIndex_large < selectedWordList_large.Count)
        {
            nextWord = selectedWordList_large[currentWordIndex_large];
            currentWordIndex_large = currentWordIndex_large + 1;
        }
        else
        {
            Debug.LogError("WordManager:: Out of words!");
        }

        return nextWord;
    }

    public string getDebugNextWord()
    {
        string nextWord = "NO_MORE_WORDS";
        if (currentWordIndex < debugWordList.Length)
        {
            nextWord = debugWordList[currentWordIndex];
            currentWordIndex = currentWordIndex + 1;
        }
        else
        {
            Debug.LogError("WordManager:: Out of words!");
        }

        return nextWord;
    }
}
