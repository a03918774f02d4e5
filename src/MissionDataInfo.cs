/// <summary>
/// Describes one mission. The check category is derived once, from the mission type, in the
/// constructor.
/// </summary>
public class MissionDataInfo
{
    private int id;
    private string keyword;
    private int difficulty;
    private MissionsManager.MissionType missionType;
    private MissionsManager.CheckType checkType;
    private int currTarget;
    private int target;
    private string itemEnum;
    private string title;
    private string description;
    private bool completed;
    private string gpId;
    
    /**
     * \brief Sets up each mission and defines its check type.
     * 
     * \param _id The id.
     * \param _keyword The keyword.
     * \param _difficulty The mission difficulty.
     * \param _target The target to accomplish.
     * \param _type The mission type.
     * \param _itemEnum The item required to accomplish the mission.
     * \param _title The missions title.
     * \param _description The missions description.
     * \param _completed If the mission was completed.
     * \param _gpId The google achievement id.
     */
    public MissionDataInfo(int _id, string _keyword, int _difficulty, int _target, MissionsManager.MissionType _type, string _itemEnum, string _title, string _description, bool _completed, string _gpId)
    {
        id = _id;
        keyword = _keyword;
        difficulty = _difficulty;
        target = _target;
        missionType = _type;
        itemEnum = _itemEnum;
        title = _title;
        description = _description;
        completed = _completed;
        gpId = _gpId;
        // Needs the mission type, which is why it comes after the fields are set. Nothing else
        // changes checkType later, so the category stays fixed for the object's life.
        checkType = ReturnCheckType(_type);
        // Progress always starts at zero, whatever was passed in as _completed. The caller has to
        // restore saved progress through CurrTarget.
        CurrTarget = 0; // Default to zero
    }

    /**
   * \brief Gets the mission id.
   * 
   * \return The id.
   */
    public int ID
    {
        get { return id; }
    }

    /**
   * \brief Gets the keyword.
   * 
   * \return The keyword.
   */
    public string Keyword
    {
        get { return keyword; }
    }

    /**
   * \brief Gets the difficulty.
   * 
   * \return The difficulty.
   */
    public int Difficulty
    {
        get { return difficulty; }
    }

    /**
   * \brief Gets the type of mission.
   * 
   * \return The mission type.
   */
    public MissionsManager.MissionType MissionType
    {
        get { return missionType; }
    }

    /**
   * \brief Gets the mission check type.
   * 
   * \return The mission checking type.
   */
    public MissionsManager.CheckType CheckType
    {
        get { return checkType; }
    }

    /**
    * \brief Sets/Gets the current score completed of the mission.
    * 
    * \return The current score completed of the mission.
    */
    public int CurrTarget
    {
        get { return currTarget; }
        set { currTarget = value; }
    }

    /**
   * \brief Gets the amount to complete mission.
   * 
   * \return The amount to complete mission.
   */
    public int Target
    {
        get { return target; }
    }

    /**
   * \brief Gets the item needed to accomplish the mission.
   * 
   * \return The item.
   */
    public string Item
    {
        get { return itemEnum; }
    }

    /**
   * \brief Gets the mission title.
   * 
   * \return The mission title.
   */
    public string Title
    {
        get { return title; }
    }

    /**
   * \brief Gets the missions description.
   * 
   * \return The missions description.
   */
    public string Description
    {
        get { return description; }
    }

    /**
    * \brief Sets/Gets if the mission was completed.
    *
    * \return If the mission was completed.
    */
    public bool Completed
    {
        get { return completed; }
        set { completed = value; }
    }

    /**
    * \brief Sets/Gets the google play id.
    *
    * \return The google play id.
    */
    public string GpId
    {
        get { return gpId; }
        set { gpId = value; }
    }

    /// <summary>
    /// Maps each mission type to the moment its progress is checked. Round, Level, Attack and
    /// DefeatNinja are checked at round end. The store, arena, word-list, upgrade, character and
    /// accessory types are checked in the store.
    /// </summary>
    private MissionsManager.CheckType ReturnCheckType(MissionsManager.MissionType _type)
    {
        if (_type == MissionsManager.MissionType.Round || _type == MissionsManager.MissionType.Level ||
            _type == MissionsManager.MissionType.Attack || _type == MissionsManager.MissionType.DefeatNinja)
        {
            return MissionsManager.CheckType.RoundEnd;
        }
        else if (_type == MissionsManager.MissionType.Store || _type == MissionsManager.MissionType.Arena ||
            _type == MissionsManager.MissionType.WordList || _type == MissionsManager.MissionType.Upgrade ||
            _type == MissionsManager.MissionType.Character || _type == MissionsManager.MissionType.Accessory)
        {
            return MissionsManager.CheckType.Store;
        }
        else if (_type == MissionsManager.MissionType.CoinTotal)
        {
            return MissionsManager.CheckType.Coins;
        }
        else if (_type == MissionsManager.MissionType.Brag)
        {
            return MissionsManager.CheckType.Share;
        }
        else if (_type == MissionsManager.MissionType.Navigation)
        {
            return MissionsManager.CheckType.Navigation;
        }
        else if (_type == MissionsManager.MissionType.NinjaStar)
        {
            return MissionsManager.CheckType.NinjaStar;
        }
        else
        {
            // Any type not listed above is logged and falls back to CheckType.None. A new
            // MissionType must be added to one of these branches.
            UnityEngine.Debug.Log("MissionDataInfo:: Did you forget to add a mission type or type it wrong into MissionsList1.txt for item with type: " + _type);
            return MissionsManager.CheckType.None;
        }
    }
}
