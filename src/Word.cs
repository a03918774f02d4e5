/*
 * Describes one target word with its trap and close-enough words and its time and message limits,
 * and finds words inside chat messages. Both Find methods test a case-insensitive regex, wrap
 * every match in a colour tag pair, and return whether anything matched. FindFullWord adds word
 * boundaries, while FindPartialWord matches anywhere.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class Word
{
    public List<string> m_sTrapWords;
    public List<string> m_sCloseEnough;
    public string m_sTargetWord = string.Empty;
    public int m_iDifficulty;
    public float m_fTimeLimit;
    public int m_iMessageLimit;

    public string m_sKey
    {
        get
        {
            // Example: target "cat" with difficulty 2 gives "cat2".
            return m_sTargetWord + m_iDifficulty.ToString();
        }
    }

    public Word()
    {
        m_sTrapWords = new List<string>();
        m_sCloseEnough = new List<string>();
    }

    public override string ToString()
    {
        string sIndex = "Word: " + m_sTargetWord + "; Difficulty: " + m_iDifficulty + "; Time: " + m_fTimeLimit + "; Message: " + m_iMessageLimit + "; Traps: ";
        foreach (string trapWord in m_sTrapWords)
        {
            sIndex += trapWord + ", ";
        }
        return sIndex;
    }

    // This one is specific for exact matches:
    public bool FindFullWord(string p_sWord, ref string p_sMessage, string p_sColor)
    {
        // p_sWord is inserted as regex syntax, so characters such as '.' or '+' act as pattern
        // operators.
        string sFullWord = @"\b" + p_sWord + @"\b";
        if (Regex.IsMatch(p_sMessage, sFullWord, RegexOptions.IgnoreCase))
        {
            // $& is the matched text, so "Cat" with colour CC0000 becomes "[CC0000]Cat[-]", which
            // keeps the message's own casing.
            string sColor = "[" + p_sColor + "]$&[-]";
            p_sMessage = Regex.Replace(p_sMessage, sFullWord, sColor, RegexOptions.IgnoreCase);
            Debug.Log("Found word: " + p_sWord);
            return true;
        }
        return false;
    }

    public bool FindPartialWord(string p_sWord, ref string p_sMessage, string p_sColor)
    {
        string sFullWord = p_sWord;
        if (Regex.IsMatch(p_sMessage, sFullWord, RegexOptions.IgnoreCase))
        {
            string sColor = "[" + p_sColor + "]$&[-]";  // $& gives back whatever was found
            p_sMessage = Regex.Replace(p_sMessage, sFullWord, sColor, RegexOptions.IgnoreCase);
            Debug.Log("Found word: " + p_sWord);
            return true;
        }
        return false;
    }
}
