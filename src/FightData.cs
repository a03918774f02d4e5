using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// State for one fight: target word, trap status, results, coins and per-fight mission flags.
/// </summary>
public class FightData
{
    private const string RED_COLOR = "CC0000";
    private const string GREEN_COLOR = "33CC33";
    private const string BLACK_COLOR = "00000";
    private const string BLUE_COLOR = "3333FF";

    public enum WordStatus
    {
        WS_None,        // Means that this is a brand new fight
        WS_Fighting,    // Means that the fight is currently going on
        WS_Won,            // Means that the fight is over and the player won
        WS_Abort,        // Means that the fight is over but the player didn't win (didn't say the secret word)
        WS_Expired,        // Means that the fight is over because the player ran out of time (ran out of message count or time)
        WS_BadWord,        // The fight is over since the opponent said the work
        WS_TrapWord        // The fight is over because the player said a trap word
    }

    public enum CheckResults
    {
        CR_None = 0x0000,        // The message is not useful at all
        CR_TargetWord = 0x0001,    // The message contained a TargetWord
        CR_TrapWord = 0x0002,    // The message contained a TrapWord
        CR_CloseWord = 0x0004
    }

    public Word m_Word;

    public WordManager.eCategories m_eCategory;
    public WordStatus m_eWordStatus;
    public DateTime m_fStartTime;
    public DateTime m_fEndTime;
    public string m_sSaidWord;

    public int m_iPoints;
    public bool m_bShouldShowResults;
    public bool m_bCloseEnough;

    /// <summary>
    /// Keeps at most the last 140 characters, cut forward to the next space and prefixed with "...
    /// ". For example, a 200-char text keeps chars 60..199 and then drops the leading partial word.
    /// </summary>
    public string m_strLastStatement
    {
        get { return _strLastStatement; }
        set
        {
            // A null value throws here, so callers must pass at least string.Empty.
            if (value.Length > 140)
            {
                string textCopy = value.Substring(value.Length - 140);
                int indexOfNextWhitespace = textCopy.IndexOf(" ");
                if (indexOfNextWhitespace > -1 && indexOfNextWhitespace + 1 < textCopy.Length)
                    textCopy = textCopy.Substring(indexOfNextWhitespace + 1);

                _strLastStatement = "... " + textCopy;
            }
            else
            {
                _strLastStatement = value;
            }
        }
    }
    private string _strLastStatement;

    public int m_iCoinsAppeared = 0;
    public int m_iCoinsCollected
    {
        get { return _iCoinsCollected; }
        set
        {
            int coinsCollectedPerMatch = value;
            // Coins per match are capped at 75; larger assignments are silently clamped.
            if (coinsCollectedPerMatch > 75)
                coinsCollectedPerMatch = 75;

            _iCoinsCollected = coinsCollectedPerMatch;
        }
    }

    private int _iCoinsCollected = 0;

    public int m_iSwaps;

    public int PlayerMessagesCount { get; set; }

    public int m_iPowerUpsUsed = 0;

    public int[] m_aTrapStatus;

    public int m_iActiveTraps;

    // Stuff for missions:
    public bool m_bUsingLowercase;
    public bool m_bUsingNumbers;
    public bool m_bUsingPunctuation;
    public bool m_bOpponentLaughed;
    public int m_iTimesLaughed;
    public int m_iMessagesSent;
    public bool m_bDoubleCoins;
    public int m_iMissionsComplete;
    public bool m_bNinjasBonus;

    public Texture2D m_tScreenShot;
    public int m_iFinishingMove;
    public bool m_bBragged;

    public bool hasShuffled { get; set; }


    public FightData()
    {
        m_Word = null;
        Reset();
    }

    public void Reset()
    {
        m_iSwaps = 0;
        m_iPowerUpsUsed = 0;
        m_eWordStatus = WordStatus.WS_None;
        m_sSaidWord = string.Empty;
        m_fStartTime = DateTime.Now;
        m_fEndTime = DateTime.Now;
        m_iPoints = 0;
        // Assigned through the property so the cap logic applies; zero passes unchanged.
        m_iCoinsCollected = 0;
        m_iCoinsAppeared = 0;
        m_iSwaps = 0;
        m_bUsingLowercase = false;
        m_bUsingNumbers = false;
        m_bUsingPunctuation = false;
        m_bOpponentLaughed = false;
        m_iTimesLaughed = 0;
        m_iMessagesSent = 0;
        m_bShouldShowResults = false;
        m_bDoubleCoins = false;
        m_iMissionsComplete = 0;
        m_bNinjasBonus = false;
        m_tScreenShot = null;
        m_strLastStatement = string.Empty;
        m_iFinishingMove = 0;
        m_bBragged = false;
        m_bCloseEnough = false;

        PlayerMessagesCount = 0;

        hasShuffled = false;

    }

    public void Won(string p_strSaidWord = "")
    {
        m_fEndTime = DateTime.Now;
        m_eWordStatus = WordStatus.WS_Won;
        m_bShouldShowResults = true;
        m_sSaidWord = p_strSaidWord;
    }

    public void Lost(WordStatus p_eReason, string p_strLostText)
    {
        m_fEndTime = DateTime.Now;
        m_bShouldShowResults = true;
        m_eWordStatus = p_eReason;
        m_sSaidWord = p_strLostText;
    }

    public void SetWord(Word p_Word, WordManager.eCategories p_eCategory)
    {
        m_eCategory = p_eCategory;
        m_Word = p_Word;
        // The number of trap slots is fixed when the word is set. m_aTrapStatus must stay the same
        // length as m_sTrapWords, because CheckMessage and TrapWordsAsString index it by trap
        // position.
        m_iActiveTraps = m_Word.m_sTrapWords.Count;
        m_aTrapStatus = new int[m_iActiveTraps];

        for (int i = 0; i < m_iActiveTraps; ++i)
        {
            // 0 = initial status
            // -1 = trap word has been usedm thus, nullified.
            m_aTrapStatus[i] = 0;
        }
    }

    /// <summary>
    /// Returns a bit set of CheckResults. o_sFormattedString gets colour tags wrapped round each
    /// match in turn, so later searches run on already tagged text. SetWord must run first.
    /// </summary>
    public int CheckMessage(string p_sMessage, bool p_bOutgoing, out string o_sFormattedString, ref List<string> o_lCaughtWords, ref List<string> o_lCaughtTraps)
    {
        int iReturnValue = (int)CheckResults.CR_None;
        o_sFormattedString = p_sMessage;

        // Partial match: the target word anywhere, including inside longer words, counts as said.
        // Outgoing messages colour it red, incoming green.
        if (m_Word.FindPartialWord(m_Word.m_sTargetWord, ref o_sFormattedString, p_bOutgoing ? RED_COLOR : GREEN_COLOR))
        {
            iReturnValue |= (int)CheckResults.CR_TargetWord;
            o_lCaughtWords.Add(m_Word.m_sTargetWord);
        }

        // Now we check for our Trap Words
        for (int iTrap = 0; iTrap < m_Word.m_sTrapWords.Count; ++iTrap)
        {
            string strColor = string.Empty;
            if (p_bOutgoing) strColor = RED_COLOR;
            else strColor = GREEN_COLOR;

            // Traps marked -1 are skipped. A trap hit sets CR_TrapWord; the opponent's count only
            // grows on incoming messages.
            if (m_aTrapStatus[iTrap] > -1)
            {
                string strActiveTrap = m_Word.m_sTrapWords[iTrap];
                if (m_Word.FindFullWord(strActiveTrap, ref o_sFormattedString, strColor))
                {
                    iReturnValue |= (int)CheckResults.CR_TrapWord;
                    o_lCaughtTraps.Add(strActiveTrap);
                    if (!p_bOutgoing) Stats.TrapWordsUsedByOpponent++;
                }
            }
        }

        // Now check the 'Close Enough' Words
        if (!p_bOutgoing)
        {
            for (int iCloseEnoughIndex = 0; iCloseEnoughIndex < m_Word.m_sCloseEnough.Count; ++iCloseEnoughIndex)
            {
                string strCloseEnough = m_Word.m_sCloseEnough[iCloseEnoughIndex];
                if (m_Word.FindFullWord(strCloseEnough, ref o_sFormattedString, GREEN_COLOR))
                {
                    iReturnValue |= (int)CheckResults.CR_CloseWord;
                    o_lCaughtWords.Add(strCloseEnough);
                }
            }
        }

        // Process this message for missions
        ProcessMessageForMissions(p_sMessage, p_bOutgoing);
        return iReturnValue;
    }

    public string TrapWordsAsString()
    {
        string strValue = string.Empty;

        for (int iTrap = 0; iTrap < m_Word.m_sTrapWords.Count; ++iTrap)
        {
            // Skipped traps add no " / ", since it only goes before a listed trap.
            if (m_aTrapStatus[iTrap] < 0)
                continue;

            if (strValue.Length > 0)
                strValue += " / ";
            strValue += m_Word.m_sTrapWords[iTrap];
        }

        return strValue;
    }

    // Private methods:
    private void ProcessMessageForMissions(string p_sMessage, bool p_bOutgoing)
    {
        if (p_bOutgoing)
        {
            m_iMessagesSent++;
            if (!m_bUsingLowercase && Regex.IsMatch(p_sMessage, "[a-z]"))
            {
                m_bUsingLowercase = true;
            }
            if (!m_bUsingNumbers && Regex.IsMatch(p_sMessage, "[0-9]"))
            {
                m_bUsingNumbers = true;
            }
            // ASCII punctuation: the printable range from '!' to '~' without letters and digits.
            if (!m_bUsingPunctuation && Regex.IsMatch(p_sMessage, "[!-/:-@\\[-`{-~]"))
            {
                m_bUsingPunctuation = true;
            }
            // Every standalone "lol" counts, in any case; "lolol" does not.
            MatchCollection laughs = Regex.Matches(p_sMessage, @"\blol\b", RegexOptions.IgnoreCase);
            if (laughs.Count > 0)
            {
                m_iTimesLaughed += laughs.Count;
            }
        }
        else
        {
            // Set once per fight and not cleared until Reset.
            if (!m_bOpponentLaughed)
            {
                string[] strs ={ @"\blol\b", @"\bhaha\b" };
                for (int i = 0; i < strs.Length; i++)
                {
                    if (Regex.IsMatch(p_sMessage, strs[i], RegexOptions.IgnoreCase))
                    {
                        m_bOpponentLaughed = true;
                    }
                }
            }
        }
    }

}
