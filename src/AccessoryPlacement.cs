/*
 * Builds a per-character table of accessory placement data and answers lookups against it. On
 * Awake it makes a single fallback entry, then LoadAccessoryData reads the "AccessoryData" CSV,
 * turns each row into an AccessoryDataInfo, and files it into the list for its character type.
 * Vector3FromString turns the scale, position and rotation text fields into vectors.
 * GetAccessoryInfo picks the list for the requested character and scans it for the accessory type.
 * It falls back to the default entry when there is no match, so lookups made after Awake always
 * return some entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;


public class AccessoryPlacement : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned reference; the methods shown here never read it.
    /// </summary>
    [SerializeField]
    CharacterManager characterManager;
    /// <summary>
    /// Inspector-assigned reference; the methods shown here never read it.
    /// </summary>
    [SerializeField]
    Character character;



    //************************************************************//
    //*************** ACCESSORY OFFSET DATA LISTS ****************//
    //************************************************************//

    //default data
    public AccessoryDataInfo[] defaultAccessoryInfo;

    //data for separate characters
    List<AccessoryDataInfo> accessoryInfo_KFuMale01 = new List<AccessoryDataInfo>();
    /// <summary>
    /// Each per-character list, like the one above it, is filled only by LoadAccessoryData and read
    /// only by GetAccessoryInfo. A CharacterType with no list of its own here cannot be stored and
    /// always falls through to the default entry.
    /// </summary>
    List<AccessoryDataInfo> accessoryInfo_KFuFemale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_WrestlerMale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_MuiTaiFemale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_MuiTaiFemale02 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_WrestlerMale02 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_PunkMale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_Robot01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_WrestlerMale03 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_KFuFemale02 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_MonkMale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_WushuFemale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_MonkMale02 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_KarateMale01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_Skeleton01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_Troll01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_Alien01 = new List<AccessoryDataInfo>();
    List<AccessoryDataInfo> accessoryInfo_CFu01 = new List<AccessoryDataInfo>();




    //------------------------------------------------------------//
    //-------------------- UNITY FUNCTIONS -----------------------//
    //------------------------------------------------------------//

    /// <summary>
    /// Setup default data and fill lists.
    /// </summary>
    void Awake ()
    {
        //default data
        defaultAccessoryInfo = new AccessoryDataInfo[] { new AccessoryDataInfo(CharacterManager.CharacterType.None, CharacterManager.AcccessoryType.None,
                Vector3.zero, Vector3.zero, Vector3.one, "Root/Pelvis/Spine1/Spine2/Neck1/Neck2") };

        // The default entry is built before loading so that lookups for any missing pair still
        // have something to return. That entry has no offset or rotation, unit scale, and attaches
        // at Neck2. A later call to LoadAccessoryData only rebuilds the lists and leaves the
        // default untouched.
        LoadAccessoryData();
    }

    /// <summary>
    /// Left empty because all setup happens in Awake. For objects active at scene load, Unity runs
    /// every Awake before any Start, so the data is ready when other components call
    /// GetAccessoryInfo from their Start.
    /// </summary>
    void Start ()
    {
    }



    //------------------------------------------------------------//
    //---------------------- PUBLIC METHODS ----------------------//
    //------------------------------------------------------------//


    /// <summary>
    /// Loads all accesorry data from CSV data file.
    /// </summary>
    public void LoadAccessoryData()
    {
        // Rows are split on ';' rather than ',' because each vector field itself contains commas.
        // A field such as "(1, 1, 1)" therefore stays whole as one cell.
        List<List<string>> DataContent = CSVParser.parseCSV("AccessoryData", ';');

        // Every list is emptied first, so calling this method again replaces the data instead of
        // appending duplicates. Without this, a reload would leave the old rows first in each
        // list, and they would win every lookup.
        accessoryInfo_KFuMale01.Clear();
        accessoryInfo_KFuFemale01.Clear();
        accessoryInfo_WrestlerMale01.Clear();
        accessoryInfo_MuiTaiFemale01.Clear();
        accessoryInfo_MuiTaiFemale02.Clear();
        accessoryInfo_WrestlerMale02.Clear();
        accessoryInfo_PunkMale01.Clear();
        accessoryInfo_Robot01.Clear();
        accessoryInfo_WrestlerMale03.Clear();
        accessoryInfo_KFuFemale02.Clear();
        accessoryInfo_MonkMale01.Clear();
        accessoryInfo_WushuFemale01.Clear();
        accessoryInfo_MonkMale02.Clear();
        accessoryInfo_KarateMale01.Clear();
        accessoryInfo_Skeleton01.Clear();
        accessoryInfo_Troll01.Clear();
        accessoryInfo_Alien01.Clear();
        accessoryInfo_CFu01.Clear();

        // Each row is expected to be laid out as character type, accessory type, scale, position,
        // rotation. Rows are processed in file order, and that order matters later because lookups
        // return the first match.
        for (int i = 0; i < DataContent.Count; i++)
        {
            List<string> dataLine = DataContent[i];

            // Five fields are expected, which gives a last index of 4. A longer row is only
            // logged and parsed; a shorter one is logged and skipped.
            if ((dataLine.Count - 1) != 4)
            { Debug.Log("AccessoryPlacement :: AccessoryData list for character " + dataLine[0] + " is too long or too short"); }
            // A row of six or more cells still passes this check and is parsed, with the extra
            // cells ignored. Only rows with fewer than five cells are skipped.
            if (dataLine.Count < 5)
            { continue; }

            // Get Character Type
            CharacterManager.CharacterType currentCharType = (CharacterManager.CharacterType)System.Enum.Parse(typeof(CharacterManager.CharacterType), dataLine[0]);

            // Get Accessory Type
            CharacterManager.AcccessoryType currentAccType = (CharacterManager.AcccessoryType)System.Enum.Parse(typeof(CharacterManager.AcccessoryType), dataLine[1]);

            // Get Scale
            Vector3 tempScale = Vector3FromString(dataLine[2], Vector3.zero);

            // Get Position
            Vector3 tempPosition = Vector3FromString(dataLine[3], Vector3.zero);

            // Get Rotation
            Vector3 tempRotation = Vector3FromString(dataLine[4], Vector3.zero);
            // The attachment bone is not read from the file. It is chosen only by accessory type:
            // MonitorHead hangs from Neck2, and every other accessory hangs one level deeper,
            // under Head.
            string tempHierarchyLocation = string.Empty;
            if (currentAccType == CharacterManager.AcccessoryType.MonitorHead)
            { tempHierarchyLocation = "Root/Pelvis/Spine1/Spine2/Neck1/Neck2"; }
            else
            { tempHierarchyLocation = "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head"; }



            //Create data referance
            AccessoryDataInfo newData = new AccessoryDataInfo(currentCharType, currentAccType, tempPosition, tempRotation, tempScale, tempHierarchyLocation);
            // The constructor takes position, rotation, scale, which differs from the file's
            // scale, position, rotation order. For example, the row
            // "Robot01;MonitorHead;(1,1,1);(0,0.1,0);(0,90,0)" becomes position (0,0.1,0),
            // rotation (0,90,0), scale (1,1,1).
            if (newData.CharType == CharacterManager.CharacterType.KFuMale01)
            { accessoryInfo_KFuMale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.KFuFemale01)
            { accessoryInfo_KFuFemale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.WrestlerMale01)
            { accessoryInfo_WrestlerMale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.MuiTaiFemale01)
            { accessoryInfo_MuiTaiFemale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.MuiTaiFemale02)
            { accessoryInfo_MuiTaiFemale02.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.WrestlerMale02)
            { accessoryInfo_WrestlerMale02.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.PunkMale01)
            { accessoryInfo_PunkMale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.Robot01)
            { accessoryInfo_Robot01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.WrestlerMale03)
            { accessoryInfo_WrestlerMale03.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.KFuFemale02)
            { accessoryInfo_KFuFemale02.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.MonkMale01)
            { accessoryInfo_MonkMale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.WushuFemale01)
            { accessoryInfo_WushuFemale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.MonkMale02)
            { accessoryInfo_MonkMale02.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.KarateMale01)
            { accessoryInfo_KarateMale01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.Skeleton01)
            { accessoryInfo_Skeleton01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.Troll01)
            { accessoryInfo_Troll01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.Alien01)
            { accessoryInfo_Alien01.Add(newData); }
            else if (newData.CharType == CharacterManager.CharacterType.CFu01)
            { accessoryInfo_CFu01.Add(newData); }
            else
            { Debug.Log("AccessoryPlacement :: character type " + currentCharType + " is not listed."); }
        }

    }




    //------------------------------------------------------------//
    //---------------------- PRIVATE METHODS ---------------------//
    //------------------------------------------------------------//

    /// <summary>
    /// Vector3 From String parser
    /// </summary>
    /// <param name="Text">Vector 3 as a string, components separated by commas</param>
    /// <param name="Default">If string is garbage, the default vector can be returned</param>
    /// <returns></returns>
    private Vector3 Vector3FromString(string Text, Vector3 Default)
    {
        // Outer whitespace is removed first so that the parentheses are at the very ends when the
        // next trim runs. Without it, " (1,2,3)" would keep its '(' and fail to parse.
        string TrimmedText = Text.Trim();
        char[] chars = { '(', ')' };
        // Trim with a char array strips any run of '(' and ')' from both ends only, so "((1,2,3))"
        // also reduces to "1,2,3".
        TrimmedText = TrimmedText.Trim(chars);
        // The split gives one string per component. For example, "(0.5, 1, -2)" becomes "0.5", "
        // 1", " -2" before each part is trimmed below.
        string[] Split = TrimmedText.Split(',');

        for (int i = 0; i < Split.Length; i++)
        { Split[i] = Split[i].Trim(); }
        float x, y, z;
        // Invariant culture makes '.' the decimal mark whatever the machine's locale is. So "0.5"
        // reads as one half everywhere. A comma decimal such as "0,5" cannot work anyway, because
        // commas already split components.
        System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
        // All three components must parse or none are used, since the && chain stops at the first
        // failure. Only the first three parts are read, so "(1,2,3,4)" gives (1,2,3). With
        // NumberStyles.Float, forms such as "-2", "1e-3" and surrounding spaces are accepted.
        if (float.TryParse(Split[0], System.Globalization.NumberStyles.Float, invariant, out x) && float.TryParse(Split[1], System.Globalization.NumberStyles.Float, invariant, out y) && float.TryParse(Split[2], System.Globalization.NumberStyles.Float, invariant, out z))
        { return new Vector3(x, y, z); }
        else
        {
            // The original untrimmed text is logged so the bad cell can be found in the data file.
            // The caller gets the Default it passed in, not a partial vector.
            Debug.Log("AccessoryPlacement :: returning default vector3 from string: " + Text);
            return Default;
        }
    }




    //------------------------------------------------------------//
    //---------------------- PUBLIC VARIABLES --------------------//
    //------------------------------------------------------------//

    /// <summary>
    /// Get Accessory Info
    /// </summary>
    /// <param name="charType"></param>
    /// <param name="accType"></param>
    /// <returns></returns>
    public AccessoryDataInfo GetAccessoryInfo(CharacterManager.CharacterType charType, CharacterManager.AcccessoryType accType)
    {
        // Each branch below follows the same pattern. It selects the list for charType, walks it
        // in insertion order (which is CSV row order), and returns the first entry whose AccType
        // matches. If nothing matches, it logs and returns the shared default entry. The scan is
        // linear in the number of rows for that character.
        if (charType == CharacterManager.CharacterType.KFuMale01)
        {
            // An empty list, for example when the CSV has no rows for this character, skips
            // straight to the default return.
            for (int i = 0; i < accessoryInfo_KFuMale01.Count; i++)
            {
                // The first match returns immediately. Later rows with the same accessory type for
                // this character are never reached.
                if (accessoryInfo_KFuMale01[i].AccType == accType)
                { return accessoryInfo_KFuMale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            // The default carries CharacterType.None and AcccessoryType.None rather than the
            // requested types. Callers can compare CharType or AccType to tell a fallback from a
            // real entry.
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.KFuFemale01)
        {
            for (int i = 0; i < accessoryInfo_KFuFemale01.Count; i++)
            {
                if (accessoryInfo_KFuFemale01[i].AccType == accType)
                { return accessoryInfo_KFuFemale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            // As in every branch, the fallback is the single entry created in Awake, and it
            // attaches at Neck2 with no offset. A missing head accessory falls back to Neck2, not
            // to the Head bone that loaded rows use.
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.WrestlerMale01)
        {
            for (int i = 0; i < accessoryInfo_WrestlerMale01.Count; i++)
            {
                if (accessoryInfo_WrestlerMale01[i].AccType == accType)
                { return accessoryInfo_WrestlerMale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.MuiTaiFemale01)
        {
            for (int i = 0; i < accessoryInfo_MuiTaiFemale01.Count; i++)
            {
                if (accessoryInfo_MuiTaiFemale01[i].AccType == accType)
                { return accessoryInfo_MuiTaiFemale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.MuiTaiFemale02)
        {
            for (int i = 0; i < accessoryInfo_MuiTaiFemale02.Count; i++)
            {
                if (accessoryInfo_MuiTaiFemale02[i].AccType == accType)
                { return accessoryInfo_MuiTaiFemale02[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.WrestlerMale02)
        {
            for (int i = 0; i < accessoryInfo_WrestlerMale02.Count; i++)
            {
                if (accessoryInfo_WrestlerMale02[i].AccType == accType)
                { return accessoryInfo_WrestlerMale02[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.PunkMale01)
        {
            for (int i = 0; i < accessoryInfo_PunkMale01.Count; i++)
            {
                if (accessoryInfo_PunkMale01[i].AccType == accType)
                { return accessoryInfo_PunkMale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.Robot01)
        {
            for (int i = 0; i < accessoryInfo_Robot01.Count; i++)
            {
                if (accessoryInfo_Robot01[i].AccType == accType)
                { return accessoryInfo_Robot01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.WrestlerMale03)
        {
            for (int i = 0; i < accessoryInfo_WrestlerMale03.Count; i++)
            {
                if (accessoryInfo_WrestlerMale03[i].AccType == accType)
                { return accessoryInfo_WrestlerMale03[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.KFuFemale02)
        {
            for (int i = 0; i < accessoryInfo_KFuFemale02.Count; i++)
            {
                if (accessoryInfo_KFuFemale02[i].AccType == accType)
                { return accessoryInfo_KFuFemale02[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.MonkMale01)
        {
            for (int i = 0; i < accessoryInfo_MonkMale01.Count; i++)
            {
                if (accessoryInfo_MonkMale01[i].AccType == accType)
                { return accessoryInfo_MonkMale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.WushuFemale01)
        {
            for (int i = 0; i < accessoryInfo_WushuFemale01.Count; i++)
            {
                if (accessoryInfo_WushuFemale01[i].AccType == accType)
                { return accessoryInfo_WushuFemale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.MonkMale02)
        {
            for (int i = 0; i < accessoryInfo_MonkMale02.Count; i++)
            {
                if (accessoryInfo_MonkMale02[i].AccType == accType)
                { return accessoryInfo_MonkMale02[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.KarateMale01)
        {
            for (int i = 0; i < accessoryInfo_KarateMale01.Count; i++)
            {
                if (accessoryInfo_KarateMale01[i].AccType == accType)
                { return accessoryInfo_KarateMale01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }

        else if (charType == CharacterManager.CharacterType.Skeleton01)
        {
            for (int i = 0; i < accessoryInfo_Skeleton01.Count; i++)
            {
                if (accessoryInfo_Skeleton01[i].AccType == accType)
                { return accessoryInfo_Skeleton01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.Troll01)
        {
            for (int i = 0; i < accessoryInfo_Troll01.Count; i++)
            {
                if (accessoryInfo_Troll01[i].AccType == accType)
                { return accessoryInfo_Troll01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.Alien01)
        {
            for (int i = 0; i < accessoryInfo_Alien01.Count; i++)
            {
                if (accessoryInfo_Alien01[i].AccType == accType)
                { return accessoryInfo_Alien01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            return defaultAccessoryInfo[0];
        }
        else if (charType == CharacterManager.CharacterType.CFu01)
        {
            // This is the last listed type. Its rows come from the CFu01 branch of the load loop,
            // so both chains must gain a branch together whenever a new character list is added.
            for (int i = 0; i < accessoryInfo_CFu01.Count; i++)
            {
                if (accessoryInfo_CFu01[i].AccType == accType)
                { return accessoryInfo_CFu01[i]; }
            }

            //default
            Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
            // Reaching this return means CFu01 has no row for accType.
            return defaultAccessoryInfo[0];
        }

        //should never get here, unless new chartype added to the character manager and not accounted for here
        Debug.Log("AccessoryPlacement:: Returning default accessory info! Could not find " + charType + " character with accessory " + accType);
        // This return handles a charType that has no branch above, for example CharacterType.None.
        // It gives the same default entry that a failed lookup gives, with the same log message.
        return defaultAccessoryInfo[0];
    }

}
