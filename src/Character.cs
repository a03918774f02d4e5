/*
 * Builds a player character at runtime from prefabs in Resources: a body placed under a holder, a
 * head parented to the body's neck bone, and up to three accessory objects parented to body
 * locations that AccessoryPlacement supplies. Accessories occupy face, head or "both" slots. The
 * both slot excludes the other two, and the type fields can outlive their objects so the
 * accessories can be re-created after a head swap. The mouth shape is shown by sliding the mouth
 * materials' texture offset, and SwitchMouthState also tells Player how long a non-idle mouth
 * lasts. The call chain is LoadCharacter, LoadBody, LoadHead, then ReloadCurrAccessories, and
 * accessory changes refresh the gender value and save through SaveGameManager.
 */
using UnityEngine;

public class Character : MonoBehaviour
{

    #region Time associated with each mouth string

    /// <summary>
    /// Value handed to thePlayer.SwitchMouthTime by SwitchMouthState for the matching mouth
    /// animation; these are static, so a change applies to every Character.
    /// </summary>
    public static float mouthIdle0Time = 1.50f;
    public static float mouthIdle1Time = 3.40f;
    public static float mouthIdle2Time = 3.70f;
    public static float mouthIdle3Time = 3.30f;
    public static float mouthIdle4Time = 0.80f;
    public static float mouthIdle5Time = 2.46f;
    public static float mouthIdle6Time = 1.46f;
    public static float mouthIdle7Time = 1.17f;
    /// <summary>
    /// Flinch has no branch in SwitchMouthState, so this value is not read there; Attack, Defeat,
    /// Victory, Hit and Idle0–Idle7 use the other fields, and any other non-idle animation gets
    /// mouthOtherTime.
    /// </summary>
    public static float mouthFlinchTime = 0.5f;
    public static float mouthAttackTime = 0.7f;
    public static float mouthDefeatedTime = 3.0f;
    public static float mouthVictoryTime = 2.0f;
    public static float mouthOtherTime = 2.0f;
    public static float mouthHitTime = 1.0f;

    #endregion

    [Header("Managers")]
    [SerializeField]
    private CharacterManager characterManager;
    [SerializeField]
    private Player thePlayer;
    [SerializeField]
    private AccessoryPlacement accessoryPlacement;
    [SerializeField]
    private SaveGameManager saveGameManager;

    [Header("Character Body")]
    public GameObject body;
    [SerializeField]
    private GameObject characterHolder;
    [SerializeField]
    private Animator currCharBodyAnimator;
    /// <summary>
    /// Set by Start and cleared at the end of ReloadCurrAccessories, so the first LoadBody after
    /// Start rebuilds the body even when the requested type equals currCharType.
    /// </summary>
    private bool startGame = false;

    /// <summary>
    /// Compared by LoadBody to skip a rebuild for the same type, and read by CheckGender and
    /// AttachAccessoryToBody, so changing it through CharBodyType affects all three.
    /// </summary>
    private CharacterManager.CharacterType currCharType;
    public Animator CharBodyAnimator
    {
        get { return currCharBodyAnimator; }
    }

    public CharacterManager.CharacterType CharBodyType
    {
        get { return currCharType; }
        set { currCharType = value; }
    }

    [Header("Character Head")]
    public GameObject head;
    [SerializeField]
    private Animator currCharHeadAnimator;
    /// <summary>
    /// True only when the current head has a direct child named "mesh_mouth"; SetMouth does nothing
    /// while it is false.
    /// </summary>
    private bool hasMouth;
    /// <summary>
    /// Exactly one of these six flags is set by MouthSelect, or none for an unmapped animation;
    /// SetMouth reads them to pick the texture offset.
    /// </summary>
    private bool _bigSmile;
    private bool _frownFront;
    private bool _frownSide;
    /// <summary>
    /// Each shape is a horizontal texture offset with y kept at 0: frown side 0, smile side 0.16,
    /// open 0.33, big smile 0.503, smile front 0.67, frown front 0.84.
    /// </summary>
    private float frownSideOffsetX = 0f;
    private bool _open;
    private bool _smileFront;
    private bool _smileSide;
    private string bigSmile = "CharacterMouthShapes_BigSmile";
    private float bigSmileOffsetX = 0.503f;
    private string frownFront = "CharacterMouthShapes_FrownFront";
    private float frownFrontOffsetX = 0.84f;
    private string frownSide = "CharacterMouthShapes_FrownSide";
    private string open = "CharacterMouthShapes_Open";
    private float openOffsetX = 0.33f;
    private string smileFront = "CharacterMouthShapes_SmileFront";
    private float smileFrontOffsetX = 0.67f;
    private string smileSide = "CharacterMouthShapes_SmileSide";
    private float smileSideOffsetX = 0.16f;
    /// <summary>
    /// Both are cached by LoadHead from the new head and used by SetMouth, so they refer to the
    /// head that was loaded last.
    /// </summary>
    private Transform mouthTransform;
    private Renderer mouthRenderer;
    /// <summary>
    /// Last shape written to the materials; SetMouth skips the write when the requested shape
    /// equals this, and it is not reset when a new head loads.
    /// </summary>
    private CharacterManager.MouthType currMouth = CharacterManager.MouthType.SmileFront;
    private CharacterManager.MouthAnims currAnimMouth = CharacterManager.MouthAnims.Idle;

    public Animator CharHeadAnimator
    {
        get { return currCharHeadAnimator; }
    }

    public CharacterManager.MouthType GetCharMouth
    {
        get { return currMouth; }
    }
       
    public CharacterManager.MouthAnims GetCharMouthAnim
    {
        get { return currAnimMouth; }
    }

    /// <summary>
    /// Recomputed by UpdateGender after head loads and accessory changes, because a MonitorHead in
    /// the both slot overrides the body type.
    /// </summary>
    private CharacterManager.CharacterGender currCharacterGender;
    public CharacterManager.CharacterGender Gender
    {
        get { return currCharacterGender; }
    }

    [Header("Character Accessory")]
    public GameObject accessoryFace;
    public GameObject accessoryHead;
    public GameObject accessoryBoth;
    [SerializeField]
    private GameObject accessoryHolder;

    /// <summary>
    /// Slot types persist across LoadHead, which destroys accessory objects but keeps these, so
    /// ReloadCurrAccessories can rebuild from them.
    /// </summary>
    private CharacterManager.AcccessoryType currBothAccType;
    public CharacterManager.AcccessoryType CharBothAccType
    {
        get { return currBothAccType; }
        set { currBothAccType = value; }
    }
    private CharacterManager.AcccessoryType currFaceAccType;
    public CharacterManager.AcccessoryType CharFaceAccType
    {
        get { return currFaceAccType; }
        set { currFaceAccType = value; }
    }
    private CharacterManager.AcccessoryType currHeadAccType;
    public CharacterManager.AcccessoryType CharHeadAccType
    {
        get { return currHeadAccType; }
        set { currHeadAccType = value; }
    }

    private string currAccKeyword;
    public string CharHeadAccKeyword
    {
        get { return currAccKeyword; }
        set { currAccKeyword = value; }
    }

    /// <summary>
    /// Arms the forced first rebuild in LoadBody; a LoadCharacter call made before Start runs is
    /// still subject to the same-type check.
    /// </summary>
    private void Start()
    {
        startGame = true;
    }

    /// <summary>
    /// Entry point for changing character; everything else (head, mouth, accessories, save) follows
    /// from LoadBody.
    /// </summary>
    public void LoadCharacter(CharacterManager.CharacterType charType)
    {
        LoadBody(charType);
    }

    #region MOUTH

    /// <summary>
    /// Shape change comes first; the Player then receives whether the mouth is off idle and, for
    /// non-idle states, how long the state lasts.
    /// </summary>
    public void SwitchMouthState(CharacterManager.MouthAnims desiredMouthState)
    {
        SetMouth(desiredMouthState);

            // Only the plain Idle animation clears MouthSwitched; Idle0–Idle7 count as switched
            // and get their own durations below.
            if (desiredMouthState == CharacterManager.MouthAnims.Idle)
            {
                thePlayer.MouthSwitched = false;
            }
            else
            {
                thePlayer.MouthSwitched = true;
    }
          

        if (desiredMouthState != CharacterManager.MouthAnims.Idle)
        {
            if (desiredMouthState == CharacterManager.MouthAnims.Attack)
            {
                thePlayer.SwitchMouthTime = mouthAttackTime;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Defeat)
            {
                thePlayer.SwitchMouthTime = mouthDefeatedTime;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Victory)
            {
                thePlayer.SwitchMouthTime = mouthVictoryTime;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Hit)
            {
                thePlayer.SwitchMouthTime = mouthHitTime;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle0)
            {
                thePlayer.SwitchMouthTime = mouthIdle0Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle1)
            {
                thePlayer.SwitchMouthTime = mouthIdle1Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle2)
            {
                thePlayer.SwitchMouthTime = mouthIdle2Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle3)
            {
                thePlayer.SwitchMouthTime = mouthIdle3Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle4)
            {
                thePlayer.SwitchMouthTime = mouthIdle4Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle5)
            {
                thePlayer.SwitchMouthTime = mouthIdle5Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle6)
            {
                thePlayer.SwitchMouthTime = mouthIdle6Time;
            }
            else if (desiredMouthState == CharacterManager.MouthAnims.Idle7)
            {
                thePlayer.SwitchMouthTime = mouthIdle7Time;
            }
            else
            {
                // Reached by animations without a listed time, for example Dash (frown-front
                // shape) or GiveUp (frown-side shape), which both get 2.0.
                thePlayer.SwitchMouthTime = mouthOtherTime;
            }
        }
    }

    #endregion

    #region Accessory Load/Unload

    /// <summary>
    /// Public wrapper; the work, including gender update and save, happens in LoadAccessory.
    /// </summary>
    public void LoadAccessoryType(CharacterManager.AcccessoryType _accessory)
    {
        LoadAccessory(_accessory);
    }

    /// <summary>
    /// Nine hats map to Head, five glasses to Face; everything else, including LaserEyes,
    /// MonitorHead and None, falls to Both.
    /// </summary>
    public CharacterManager.AccessoryPlacement CheckAccessoryPlacement(CharacterManager.AcccessoryType _accessory)
    {
        if (_accessory == CharacterManager.AcccessoryType.TopHat || _accessory == CharacterManager.AcccessoryType.Fez || _accessory == CharacterManager.AcccessoryType.TruckerHat || _accessory == CharacterManager.AcccessoryType.PoliceHat || _accessory == CharacterManager.AcccessoryType.ConstrHat || _accessory == CharacterManager.AcccessoryType.SailorHat || _accessory == CharacterManager.AcccessoryType.PandaHat || _accessory == CharacterManager.AcccessoryType.WizHat || _accessory == CharacterManager.AcccessoryType.CowboyHat) 
        {
            return CharacterManager.AccessoryPlacement.Head;
        }
        else if (_accessory == CharacterManager.AcccessoryType.Aviators || _accessory == CharacterManager.AcccessoryType.GagaGlass || _accessory == CharacterManager.AcccessoryType.RetroGlass || _accessory == CharacterManager.AcccessoryType.PotterGlass || _accessory == CharacterManager.AcccessoryType.SillyGlass)
        {
            return CharacterManager.AccessoryPlacement.Face; 
        }
        else
        {
            return CharacterManager.AccessoryPlacement.Both; 
        } 
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the test is true when the loop's current button is
    /// purchased and _accessory is one of the six listed types (LaserEyes included). The loop
    /// returns on the first purchased button whatever accessory that button is for, and an empty
    /// list returns false.
    /// </summary>
    public bool CheckAccessoryGlasses(CharacterManager.AcccessoryType _accessory)
    {
        for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
        {
            AccessoryButton ab = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>(); //Get AccessoryButton component of GO
            // Assumes every entry in accessoryListButtons has an AccessoryButton component; a
            // missing one gives null here.
            if (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.Aviators || (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.GagaGlass || (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.RetroGlass || (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.PotterGlass || (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.SillyGlass || (ab.IsPurchased && _accessory == CharacterManager.AcccessoryType.LaserEyes))))))
            {
                return true; //Character has at least one glass accessory
            }
        }
        return false; //Character doens't have any glass accessories
    }

    /// <summary>
    /// Slot rules: a face or head item evicts a both item, a both item evicts everything, and an
    /// item equal to its slot's current type is left as is. A save runs on every call, including
    /// one that changes nothing.
    /// </summary>
    private void LoadAccessory(CharacterManager.AcccessoryType _accessory)
    {
        // None removes every accessory object, nulls the fields and resets the types.
        // SaveCharacterData still runs below.
        if (_accessory == CharacterManager.AcccessoryType.None)
        {
                if (accessoryFace != null)
                    {
                        UnloadAccessory(accessoryFace);
                        accessoryFace = null;
                    }
                    if (accessoryHead != null)
                    {
                        UnloadAccessory(accessoryHead);
                        accessoryHead = null;
                    }
                    if (accessoryBoth != null)
                    {
                        UnloadAccessory(accessoryBoth);
                        accessoryBoth = null;
                    }
                    currFaceAccType = currHeadAccType = currBothAccType = CharacterManager.AcccessoryType.None;
        }
        else
        {
            // Placement decides which slot fields are touched; an item placed as Both never goes
            // into the face or head slot.
            CharacterManager.AccessoryPlacement accessoryPlacement = CheckAccessoryPlacement(_accessory);
            //If Placement of accessory is Face or Head
            if (accessoryPlacement == CharacterManager.AccessoryPlacement.Face || accessoryPlacement == CharacterManager.AccessoryPlacement.Head)
            {
                //If both accessory isn't null unload both accessory
                if (((_accessory != currFaceAccType) && (currBothAccType != CharacterManager.AcccessoryType.None)) || ((_accessory != currFaceAccType) && (accessoryBoth != null)))
                {
                    // This eviction is keyed on the face slot type even when a head item is
                    // requested. For example, with a face item and a both item loaded, picking
                    // that same face item again leaves the both item in place.
                    UnloadAccessory(accessoryBoth);
                    currBothAccType = CharacterManager.AcccessoryType.None;
                }
                //Load face accessory
                if (accessoryPlacement == CharacterManager.AccessoryPlacement.Face)
                {
                    // Swapping glasses: with Aviators loaded and RetroGlass requested, Aviators is
                    // destroyed and the slot reset to None, so the block below loads RetroGlass.
                    if (_accessory != currFaceAccType)
                    {
                        if (currFaceAccType != CharacterManager.AcccessoryType.None || accessoryFace != null)
                        {
                            UnloadAccessory(accessoryFace);
                            currFaceAccType = CharacterManager.AcccessoryType.None;
                        }
                    }

                    // The slot is still non-None only when the same item was requested again, so
                    // no duplicate object is instantiated.
                    if (currFaceAccType == CharacterManager.AcccessoryType.None)
                    {
                        currFaceAccType = _accessory;
                        string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                        // Prefab path is "_Accessories/" plus the keyword from CharacterManager;
                        // if no prefab exists, the cast gives null and Instantiate is handed null.
                        GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                        accessoryFace = Instantiate(accessoryPrefab);
                        Debug.Log("Character :: Accessory for face named " + accKeyword + " is loading in");
                        // Without a head the object is created but left unparented at its prefab
                        // position.
                        if (accessoryFace && head)
                        {
                            AttachAccessoryToBody(currFaceAccType, accessoryFace);
                        }
                    }
                }
                //Load head accessory
                if (accessoryPlacement == CharacterManager.AccessoryPlacement.Head)
                {
                    // Same pattern as the face slot: a different hat replaces the current one, and
                    // the same hat is kept.
                    if (_accessory != currHeadAccType)
                    {
                        if (currHeadAccType != CharacterManager.AcccessoryType.None || accessoryHead != null)
                        {
                            UnloadAccessory(accessoryHead);
                            currHeadAccType = CharacterManager.AcccessoryType.None;
                        }
                    }
                    else
                    {
                        // Logs when the requested hat is already worn; the load block below is
                        // then skipped because the slot is not None.
                        Debug.Log(">>>>>>>_accessory (" + _accessory + ") == currHeadAccType(" + currHeadAccType + ")???");
                    }

                    // Reached with None after an eviction or when the slot was empty; the object
                    // is then created and attached.
                    if (currHeadAccType == CharacterManager.AcccessoryType.None)
                    {
                        currHeadAccType = _accessory;
                        string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                        GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                        accessoryHead = Instantiate(accessoryPrefab);
                        Debug.Log("Character :: Accessory for head named " + accKeyword + " is loading in");
                        if (accessoryHead && head)
                        {
                            AttachAccessoryToBody(currHeadAccType, accessoryHead);
                        }
                    }
                }
            }
            //Load both accessory
            else if (accessoryPlacement == CharacterManager.AccessoryPlacement.Both)
            {
                //If a different both accessory is requested unload all current accessories
                if (_accessory != currBothAccType)
                {
                    // A new both item clears all three slots; each check looks at the type or the
                    // object, so a leftover object with a None type is removed too.
                    if (currBothAccType != CharacterManager.AcccessoryType.None || accessoryBoth != null)
                    {
                        UnloadAccessory(accessoryBoth);
                        currBothAccType = CharacterManager.AcccessoryType.None;
                    }

                    if (currFaceAccType != CharacterManager.AcccessoryType.None || accessoryFace != null)
                    {
                        UnloadAccessory(accessoryFace);
                        currFaceAccType = CharacterManager.AcccessoryType.None;
                    }
                    if (currHeadAccType != CharacterManager.AcccessoryType.None || accessoryHead != null)
                    {
                        UnloadAccessory(accessoryHead);
                        currHeadAccType = CharacterManager.AcccessoryType.None;
                    }
                }

                // Re-selecting the current both item skips this, leaving the existing object
                // untouched.
                if (currBothAccType == CharacterManager.AcccessoryType.None)
                {
                    currBothAccType = _accessory;
                    string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                    GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                    accessoryBoth = Instantiate(accessoryPrefab);
                    Debug.Log("Character :: Accessory for both named " + accKeyword + " is loading in");
                    if (accessoryBoth && head)
                    {
                        AttachAccessoryToBody(currBothAccType, accessoryBoth);
                    }
                }
            }
        }
        // Gender is refreshed before saving so a MonitorHead change (Robot01) is current when
        // state is written.
        UpdateGender();
        SaveCharacterData();
    }

    /// <summary>
    /// Unlike LoadAccessory this never unloads; it assumes the slot's previous object was already
    /// destroyed, as LoadHead does, and writes the type back into its own slot.
    /// </summary>
    private void RELOADAccessory(CharacterManager.AcccessoryType _accessory, bool gamestart)
    {
            // The type itself decides the slot. For example, a face-slot type that maps to Both
            // would be rebuilt into the both slot.
            CharacterManager.AccessoryPlacement accessoryPlacement = CheckAccessoryPlacement(_accessory);

            if (accessoryPlacement == CharacterManager.AccessoryPlacement.Face)
            {
                currFaceAccType = _accessory;
                string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                accessoryFace = Instantiate(accessoryPrefab);
                Debug.Log("Character :: Accessory for face named " + accKeyword + " is REloading in");
                if (accessoryFace && head)
                {
                    AttachAccessoryToBody(currFaceAccType, accessoryFace);
                }
                
            }
            else if (accessoryPlacement == CharacterManager.AccessoryPlacement.Head)
            {
                currHeadAccType = _accessory;
                string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                accessoryHead = Instantiate(accessoryPrefab);
                Debug.Log("Character :: Accessory for head named " + accKeyword + " is REloading in");
                if (accessoryHead && head)
                {
                    AttachAccessoryToBody(currHeadAccType, accessoryHead);
                }
            }    
            else if (accessoryPlacement == CharacterManager.AccessoryPlacement.Both)
            {
                currBothAccType = _accessory;
                string accKeyword = characterManager.GetAccessoryKeyword(_accessory);
                GameObject accessoryPrefab = Resources.Load("_Accessories/" + accKeyword) as GameObject;
                accessoryBoth = Instantiate(accessoryPrefab);
                Debug.Log("Character :: Accessory for both named " + accKeyword + " is REloading in");
                if (accessoryBoth && head)
                {
                    AttachAccessoryToBody(currBothAccType, accessoryBoth);
                }
            }

        // With gamestart false a save happens once per reloaded accessory. A face and a head item
        // loaded after a head swap save twice.
        if (gamestart == false)
        {
            saveGameManager.SaveGameState();
        }
    }

    /// <summary>
    /// Requires body, head and the object; otherwise nothing is parented and head visibility is
    /// left as it was.
    /// </summary>
    private void AttachAccessoryToBody(CharacterManager.AcccessoryType _accessory, GameObject accessoryObject)
    {
        if (body != null && head != null && accessoryObject != null)
        {
            // Per-body lookup, so the same accessory can sit at a different bone, offset and scale
            // on each body type.
            AccessoryDataInfo adi = accessoryPlacement.GetAccessoryInfo(CharBodyType, _accessory);
            // adi.Location is a path below the body root and is resolved with Transform.Find.
            Transform accLocation = body.transform.Find(adi.Location);

            if (accLocation != null)
            {
                //Attach accessory to its location on the body
                accessoryObject.SetActive(true);
                // Parent is set before the local values because localPosition, localScale and
                // localEulerAngles are measured in the new parent's space.
                accessoryObject.transform.parent = accLocation;
                //Set accessory local position and scale
                accessoryObject.transform.localPosition = adi.Position;
                accessoryObject.transform.localScale = adi.Scale;
                //Set accessory local rotation
                accessoryObject.transform.localEulerAngles = adi.Rotation;
            }
            else
            {
                Debug.Log("Couldn't find " + adi.Location + " in model: " + body.name);
            }

            // Runs even when the location was not found. A MonitorHead hides the head it replaces,
            // and any other accessory makes sure the head is shown again.
            if (_accessory == CharacterManager.AcccessoryType.MonitorHead)
            {
                head.gameObject.SetActive(false);
            }
            else
            {
                head.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Destroys the given object and re-shows the head that a MonitorHead may have hidden; a null
    /// argument does nothing.
    /// </summary>
    private void UnloadAccessory(GameObject _accessory)
    {
        if (_accessory != null)
        {
            // The second argument true lets DestroyImmediate destroy asset objects as well as
            // scene instances.
            DestroyImmediate(_accessory, true);
            // Clears only the parameter; callers that need the field cleared do it themselves, as
            // the None path of LoadAccessory does.
            _accessory = null;
            if (head)
            {
                head.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Slots are checked face, then head, then both, and only the first slot holding this type is
    /// cleared; a type not worn changes nothing but still saves.
    /// </summary>
    public void UnloadAccessoryType(CharacterManager.AcccessoryType _accessory)
    {
        if (currFaceAccType == _accessory)
        {
            UnloadAccessory(accessoryFace);
            currFaceAccType = CharacterManager.AcccessoryType.None;
        }
        else if (currHeadAccType == _accessory)
        {
            UnloadAccessory(accessoryHead);
            currHeadAccType = CharacterManager.AcccessoryType.None;
        }
        else if (currBothAccType == _accessory)
        {
            UnloadAccessory(accessoryBoth);
            currBothAccType = CharacterManager.AcccessoryType.None;
        }

        UpdateGender();
        SaveCharacterData();
    }

    /// <summary>
    /// Like the None path of LoadAccessory, this resets the type fields as well, and then saves.
    /// </summary>
    public void UnloadAllAccessories()
    {
        // Decides by type field rather than object, so an object whose type is already None is not
        // destroyed here.
        if (currFaceAccType != CharacterManager.AcccessoryType.None)
        {
            UnloadAccessory(accessoryFace);
            currFaceAccType = CharacterManager.AcccessoryType.None;
        }
        if (currHeadAccType != CharacterManager.AcccessoryType.None)
        {
            UnloadAccessory(accessoryHead);
            currHeadAccType = CharacterManager.AcccessoryType.None;
        }
        if (currBothAccType != CharacterManager.AcccessoryType.None)
        {
            UnloadAccessory(accessoryBoth);
            currBothAccType = CharacterManager.AcccessoryType.None;
        }

        UpdateGender();
        SaveCharacterData();
    }

    #endregion

    /// <summary>
    /// Replaces the head for a body just built by LoadBody. Accessory objects are destroyed but
    /// their types kept, so the accessories can be re-created on the new head afterwards.
    /// </summary>
    void LoadHead(CharacterManager.CharacterType charType)
    {
        //Check if any accessories are loaded
        //Can't have multiple accessories so unload them if
        //char is loaded
        //if not make sure there aren't any accessories attached to head
        //because we need head to load
        if (currBothAccType != CharacterManager.AcccessoryType.None)
        {
            // A both item excludes the other slots, so only the face and head objects need
            // removing when no both item is set.
            UnloadAccessory(accessoryBoth);
        }
        else
        {
            if (currFaceAccType != CharacterManager.AcccessoryType.None)
            {
                UnloadAccessory(accessoryFace);
            }
            if (currHeadAccType != CharacterManager.AcccessoryType.None)
            {
                UnloadAccessory(accessoryHead);
            }
        }

        //Check if there is a head loaded in,
        //if there is destroy it
        if (head)
        {
            // Clears hasMouth so SetMouth does nothing until the new head's mouth is found.
            DestroyImmediate(head, true);
            hasMouth = false;
            head = null;
        }

        //Get characters head 
        string headKeyword = characterManager.GetCharacterKeyword(charType) + "_head";
        Debug.Log("Character :: head of name " + headKeyword + " is loading in as player character head");
        // Prefab path is "_Characters/" plus the character keyword plus "_head"; LoadBody uses the
        // same scheme with "_body".
        GameObject headPrefab = Resources.Load("_Characters/" + headKeyword) as GameObject;
        head = Instantiate(headPrefab);
        head.name = "Head";
        // Scale is reset before parenting; setting transform.parent then keeps world scale, so the
        // local scale under the neck can differ from 1.
        head.transform.localScale = new Vector3(1f, 1f, 1f);

        // Must come before the accessory reload, whose attach step requires a head and positions
        // items on the body.
        AttachHeadToBody();

        // Player receives the new animators so it drives the current head rather than the
        // destroyed one.
        currCharHeadAnimator = head.GetComponent<Animator>();

        thePlayer.PlayerHeadAnim = currCharHeadAnimator;

        UpdateGender();
        // Transform.Find with a plain name looks only at direct children of the head.
        mouthTransform = head.transform.Find("mesh_mouth");
        hasMouth = (mouthTransform != null);
        if (!hasMouth)
        {
            Debug.Log("Character :: Couldn't find mouth in model: " + head.name);
        }
        else
        {
            mouthRenderer = mouthTransform.gameObject.GetComponent<Renderer>();
            // Puts the new head on the idle smile. The write is skipped when currMouth already
            // equals SmileFront, which holds on the first load because that is its initial value.
            SetMouth(CharacterManager.MouthAnims.Idle);
        }

        // Passing false makes each re-created accessory trigger a save.
        ReloadCurrAccessories(false);
    }


    /// <summary>
    /// Rebuilds only on a type change or the first call after Start; the head is rebuilt only
    /// through this path, so a same-type call refreshes nothing.
    /// </summary>
    void LoadBody(CharacterManager.CharacterType charType)
    {
        if (charType != currCharType || startGame)
        {
            currCharType = charType;

        //Check if there is a body loaded in,
        //if there is destroy it
        if (body)
            {
                // Destroying the body also destroys its children, including the head parented
                // under the neck and any accessories parented to body bones.
                DestroyImmediate(body, true);
            body = null;
            }

            //Get characters body
            string bodyKeyword = characterManager.GetCharacterKeyword(charType) + "_body";

            Debug.Log("Character :: body of name " + bodyKeyword + " is loading in as player character body");
            // A missing prefab gives null here, so Instantiate and the transform setup below would
            // fail.
            GameObject bodyPrefab = Resources.Load("_Characters/" + bodyKeyword) as GameObject;
            body = Instantiate(bodyPrefab);
            // The body sits at the holder's origin with identity rotation and unit local scale, so
            // the holder alone places the character.
            body.transform.parent = characterHolder.transform;
            body.transform.localRotation = Quaternion.identity;
            body.transform.localPosition = new Vector3(0f, 0f, 0f);
            body.transform.localScale = new Vector3(1f, 1f, 1f);

            // Handed to Player and also used by TurnAnimsOff/On.
            currCharBodyAnimator = body.GetComponent<Animator>();

             thePlayer.PlayerBodyAnim = currCharBodyAnimator;

             // Passes the same type so head and body keywords always match.
             LoadHead(charType);
        }

    }

    /// <summary>
    /// Called after every accessory change; LoadHead and RELOADAccessory save through
    /// saveGameManager directly instead.
    /// </summary>
    public void SaveCharacterData()
    {
        Debug.Log("SAVING CHAR STATE via Character.SaveCharacterData()");
        saveGameManager.SaveGameState();
    }

    /// <summary>
    /// Parents the head at the pivot of a fixed neck bone path; a body without that path leaves the
    /// head unparented and only logs.
    /// </summary>
    void AttachHeadToBody()
    {
        if (body != null && head != null)
        {
            Transform neck = body.transform.Find("Root/Pelvis/Spine1/Spine2/Neck1/Neck2");
            if (neck != null)
            {
                //Attach head to neck of body
                head.transform.parent = neck.gameObject.transform;
                // Zero local rotation and position snap the head onto the bone, so the head
                // prefab's pivot must sit at the neck joint.
                head.transform.localRotation = Quaternion.identity;
                head.transform.localPosition = new Vector3(0f, 0f, 0);
            }
            else
            {
                Debug.Log("Couldn't find Neck in model: " + body.name);
            }
        }
    }

    /// <summary>
    /// Rebuilds objects from the slot types; a set both slot excludes the others. gameStart true
    /// suppresses the per-accessory save, and the forced-rebuild flag is cleared here.
    /// </summary>
    public void ReloadCurrAccessories(bool gameStart)
    {
        //If statements ensure Character class current accType is correct
        //and reloads the appropriate accessory
        if (currBothAccType != CharacterManager.AcccessoryType.None)
        {
            // Only the both item is rebuilt; a face or head type still set would be ignored in
            // this case.
            RELOADAccessory(currBothAccType, gameStart);
        }
        else
        {
            if (currFaceAccType != CharacterManager.AcccessoryType.None)
            {
                RELOADAccessory(currFaceAccType, gameStart);
            }
            if (currHeadAccType != CharacterManager.AcccessoryType.None)
            {
                RELOADAccessory(currHeadAccType, gameStart);
            }
        }
        // Clearing here, at the end of the first full load, means later LoadBody calls with the
        // same type are skipped.
        if (startGame == true)
        {
            startGame = false;
        }
    }

    /// <summary>
    /// Maps the animation to a shape through MouthSelect, then slides the mouth texture
    /// horizontally to that shape on every material of the renderer.
    /// </summary>
    void SetMouth(CharacterManager.MouthAnims charMouth)
    {
        if (hasMouth == true)
        {
            if (mouthTransform)
            {
                MouthSelect(charMouth);
               // Renderer.materials gives per-renderer instances, so editing these entries affects
               // only this mouth and needs no reassignment.
               Material[] materials = mouthRenderer.materials;
                CharacterManager.MouthType prevMouth = currMouth;
                // Example: after Idle (SmileFront), Victory sets _open; SmileFront differs from
                // Open, so every material gets offset (0.33, 0) and currMouth becomes Open.
                for (int i = 0; i < materials.Length; i++)
                {
                    // The offset is written only when the mouth shape changes, to every material.
                    // Asking again for the current shape leaves the materials untouched.
                    currMouth = prevMouth;
                    if (_bigSmile == true)
                    {
                        if (currMouth != CharacterManager.MouthType.BigSmile)
                        {
                            materials[i].mainTextureOffset = new Vector2(bigSmileOffsetX, 0);
                            currMouth = CharacterManager.MouthType.BigSmile;
                        }
                    }
                    else if (_frownFront == true)
                    {
                        if (currMouth != CharacterManager.MouthType.FrownFront)
                        {
                            materials[i].mainTextureOffset = new Vector2(frownFrontOffsetX, 0);
                            currMouth = CharacterManager.MouthType.FrownFront;
                        }

                    }
                    else if (_frownSide == true)
                    {
                        if (currMouth != CharacterManager.MouthType.FrownSide)
                        {
                            materials[i].mainTextureOffset = new Vector2(frownSideOffsetX, 0);
                            currMouth = CharacterManager.MouthType.FrownSide;
                        }
                    }
                    else if (_open == true)
                    {
                        if (currMouth != CharacterManager.MouthType.Open)
                        {
                            materials[i].mainTextureOffset = new Vector2(openOffsetX, 0);
                            currMouth = CharacterManager.MouthType.Open;
                        }
                    }
                    else if (_smileFront == true)
                    {
                        if (currMouth != CharacterManager.MouthType.SmileFront)
                        {
                            materials[i].mainTextureOffset = new Vector2(smileFrontOffsetX, 0);
                            currMouth = CharacterManager.MouthType.SmileFront;
                        }
                    }
                    else if (_smileSide == true)
                    {
                        if (currMouth != CharacterManager.MouthType.SmileSide)
                        {
                            materials[i].mainTextureOffset = new Vector2(smileSideOffsetX, 0);
                            currMouth = CharacterManager.MouthType.SmileSide;
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Character :: Couldn't find mouth in model: " + head.name);
            }
        }
    }

    /// <summary>
    /// Records the animation and sets at most one shape flag; several animations share a shape, for
    /// example Attack, Idle4 and Idle5 all use the big smile.
    /// </summary>
    void MouthSelect(CharacterManager.MouthAnims charMouth)
    {
        // All flags are cleared first because SetMouth takes the first true flag in a fixed order,
        // so a stale flag would win.
        _bigSmile = false;
        _frownFront = false;
        _frownSide = false;
        _open = false;
        _smileFront = false;
        _smileSide = false;

        // Stored even for an unmapped animation, so GetCharMouthAnim can report an animation whose
        // shape was never drawn.
        currAnimMouth = charMouth;

        if (charMouth == CharacterManager.MouthAnims.Attack || charMouth == CharacterManager.MouthAnims.Idle4 || charMouth == CharacterManager.MouthAnims.Idle5)
        {
            _bigSmile = true;
        }
        else if (charMouth == CharacterManager.MouthAnims.Idle) 
        {
            _smileFront = true;
        }
        else if (charMouth == CharacterManager.MouthAnims.Defeat || charMouth == CharacterManager.MouthAnims.GiveUp || charMouth == CharacterManager.MouthAnims.Idle1)
        {
            _frownSide = true;
        }
        else if (charMouth == CharacterManager.MouthAnims.Hit || charMouth == CharacterManager.MouthAnims.Dash || charMouth == CharacterManager.MouthAnims.Idle6 || charMouth == CharacterManager.MouthAnims.Idle7)
        {
            _frownFront = true;
        }
        else if (charMouth == CharacterManager.MouthAnims.Victory)
        {
            _open = true;
        }
        else if (charMouth == CharacterManager.MouthAnims.Idle0 || charMouth == CharacterManager.MouthAnims.Idle2 || charMouth == CharacterManager.MouthAnims.Idle3)
        {
            _smileSide = true;
        }
        else
        {
            // With no flag set, SetMouth writes no offset and the previous shape stays visible.
            Debug.Log("Character :: Did you forget to add a mouth type in the CharacterManager to MouthSelect?");
        }
    }

    /// <summary>
    /// Uses the stored body type; the both-slot accessory can override it inside CheckGender.
    /// </summary>
    void UpdateGender()
    {
        currCharacterGender = CheckGender(currCharType);
    }

    /// <summary>
    /// Result depends on the argument and on the current both-slot field, so the same body type can
    /// give different answers as accessories change.
    /// </summary>
    public CharacterManager.CharacterGender CheckGender(CharacterManager.CharacterType _character)
    {

        // A MonitorHead returns Robot01 whatever the body, matching the hidden head in
        // AttachAccessoryToBody.
        if (currBothAccType == CharacterManager.AcccessoryType.MonitorHead)
        {
            return CharacterManager.CharacterGender.Robot01;
        }
        else if (_character == CharacterManager.CharacterType.KFuMale01 || _character == CharacterManager.CharacterType.PunkMale01 || _character == CharacterManager.CharacterType.MonkMale01 || _character == CharacterManager.CharacterType.KarateMale01 || _character == CharacterManager.CharacterType.NinjaMale || _character == CharacterManager.CharacterType.MonkMale02)
        {
            return CharacterManager.CharacterGender.MaleYoung01;
        }
        else if (_character == CharacterManager.CharacterType.KFuFemale01 || _character == CharacterManager.CharacterType.MuiTaiFemale02 || _character == CharacterManager.CharacterType.KFuFemale02 || _character == CharacterManager.CharacterType.NinjaFemale || _character == CharacterManager.CharacterType.MuiTaiFemale01 || _character == CharacterManager.CharacterType.WushuFemale01)
        {
            return CharacterManager.CharacterGender.Female01;
        }
        else if (_character == CharacterManager.CharacterType.WrestlerMale01 || _character == CharacterManager.CharacterType.WrestlerMale02 || _character == CharacterManager.CharacterType.WrestlerMale03)
        {
            return CharacterManager.CharacterGender.Wrestler01;
        }
        else if (_character == CharacterManager.CharacterType.Robot01)
        {
            return CharacterManager.CharacterGender.Robot01;
        }
        else if (_character == CharacterManager.CharacterType.Skeleton01)
        {
            return CharacterManager.CharacterGender.Skeleton01;
        }
        else if (_character == CharacterManager.CharacterType.Troll01)
        {
            return CharacterManager.CharacterGender.Troll01;
        }
        else if (_character == CharacterManager.CharacterType.Alien01)
        {
            return CharacterManager.CharacterGender.Alien01;
        }
        else if (_character == CharacterManager.CharacterType.CFu01)
        {
            return CharacterManager.CharacterGender.MaleOld;
        }

        else
        {
            // Unlisted body types fall back to None after logging.
            Debug.Log("Character :: Did you forget to add a character type to CharacterTypetoGender? " + _character);
            return CharacterManager.CharacterGender.None;
        }
    }

    /// <summary>
    /// Only acts when both animators exist; if either is missing, neither is changed.
    /// </summary>
    public void TurnAnimsOff()
    {
        if (currCharBodyAnimator != null && currCharHeadAnimator != null)
        {
            currCharBodyAnimator.enabled = false;
            currCharHeadAnimator.enabled = false;
        }
    }

    /// <summary>
    /// Same both-or-neither rule as TurnAnimsOff, so the two animators are only toggled together.
    /// </summary>
    public void TurnAnimsOn()
    {
        if (currCharBodyAnimator != null && currCharHeadAnimator != null)
        {
            currCharBodyAnimator.enabled = true;
            currCharHeadAnimator.enabled = true;
        }
    }
}
