/*
 * Reads a per-level table of XP thresholds, rewards, unlock IDs, messages and actions from the
 * "levels" text resource, and tracks the player's current XP and level. Start creates a level 0
 * entry with no XP requirement, then LoadXML fills or replaces entries using each level's value
 * attribute as its list index, then sets the player to level 1 with zero XP. Every unlock ID found
 * is stored in a shared dictionary as false, and IsUnlocked reads that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;

public class XPManager : ManagerBase<XPManager> {
	/***************************************************/
	/* PUBLIC VARIABLES
	/***************************************************/
	
	public bool showLevelUp;
	
	
	/***************************************************/
	/* PRIVATE VARIABLES
	/***************************************************/
	
	uint _currXP;
	uint currXP {
		get { return _currXP; }
		set { _currXP = value; }
	}
	uint _currLevel;
	uint currLevel {
		get { return _currLevel; }
		set { _currLevel = value; }
	}
	List<XPLevelInfo> levels;
	Dictionary<string, bool> unlocked;
	
	/***************************************************/
	/* AWAKE/DESTROY/UPDATE
	/***************************************************/
	void Start() {
		// unlocked must exist before LoadXML runs, because each unlock element adds its ID here.
		unlocked = new Dictionary<string, bool>();
		
		levels = new List<XPLevelInfo>();
		// This level 0 entry sits at index 0, so a level's value attribute can serve as its list
		// index; a level element with value 0 updates this same object.
		XPLevelInfo l_pStart = new XPLevelInfo();
		l_pStart.level = 0;
		l_pStart.xpToAdvance = 0;
		
		levels.Add(l_pStart);
		
		LoadXML();
		
		currLevel = 1;
		currXP = 0;
	}
	
	void Update() {

	}
	
	/***************************************************/
	/* LOAD XML / SET UP LEVELS
	/***************************************************/
	void LoadXML() {
		// The whole TextAsset text is held in memory and fed to an XmlTextReader through a
		// StringReader.
		TextAsset l_pTextAsset = Resources.Load("levels") as TextAsset;
		XmlTextReader textReader = new XmlTextReader( new StringReader(l_pTextAsset.text));
		XPLevelInfo level = null;
		
		while (textReader.Read()) {
			switch (textReader.NodeType) {
			case (XmlNodeType.Element): 
				switch (textReader.Name) {
				case ("levels"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
					}
					break;
				case ("level"):
					// A missing or unparsable value attribute leaves 0, so that level edits the
					// entry in slot 0.
					int l_iValue = 0;
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value") == true) {
							int.TryParse(textReader.Value, out l_iValue);
						}
					}
					// An existing entry at that index, such as the level 0 entry or a padded gap,
					// is edited in place; otherwise a new object is filled and stored when its
					// closing tag arrives.
					if (levels.Count > l_iValue) {
						level = levels[l_iValue];
					} else {
						level = new XPLevelInfo ();
					}
					
					level.level = (uint)l_iValue;
					
					break;
				case ("xpToLevel"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value")) {
							// Child elements met while no level is open are skipped, because level
							// is null then.
							if (level != null) {
								uint.TryParse(textReader.Value, out level.xpToAdvance);
							}
						}
					}
					break;
				case ("reward"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value")) {
							if (level != null) {
								level.rewards.Add(textReader.Value.Trim());
							}
						}
					}
					break;
				case ("unlock"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value")) {
							if (level != null) {
								string l_sNewUnlock = textReader.Value.Trim();
								level.unlocks.Add(l_sNewUnlock);
								// The first time an ID appears it is registered as locked; later
								// levels naming the same ID keep that single entry.
								if (unlocked.ContainsKey(l_sNewUnlock) == false) {
									unlocked.Add(l_sNewUnlock, false);
								}
							}
						}
					}
					break;
				case ("message"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value")) {
							if (level != null) {
								level.message = textReader.Value;
							}
						}
					}
					break;
				case ("action"):
					while (textReader.MoveToNextAttribute()) { // Read the attributes.
						if (textReader.Name.Equals("value")) {
							if (level != null) {
								level.action = textReader.Value;
							}
						}
					}
					break;
				}
				break;
			case (XmlNodeType.Text):
				break;
			case (XmlNodeType.EndElement):
				switch (textReader.Name) {
				case ("level"):
					if (level != null) {
						// With 3 entries (indices 0 to 2), level 3 is appended, level 5 first pads
						// indices 3 and 4 with empty levels, and level 1 replaces index 1, so
						// levels[i].level equals i.
						if (levels.Count == level.level) {
							levels.Add (level);
						} else if (levels.Count < level.level) {
							for (int i=levels.Count; i<level.level; ++i) {
								XPLevelInfo l_pTempLevel = new XPLevelInfo();
								l_pTempLevel.level = (uint)i;
								levels.Add(l_pTempLevel);
							}
							levels.Add(level);
						} else {
							levels[(int)level.level] = level;
						}
						// Clearing level keeps later child elements from attaching to a closed
						// level.
						level = null;
					}
					break;
				case ("xpToLevel"):
					break;
				case ("reward"):
					break;
				case ("unlock"):
					break;
				case ("levels"):
					break;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Logs one line per level in index order, with its XP needed, rewards and unlocks, each item
	/// followed by ", ".
	/// </summary>
	void PrintLevels() {
		for (int i=0; i<levels.Count; ++i) {
			string l_sRewardLine = "Level " + levels[i].level + "|  XP needed: " + levels[i].xpToAdvance + "| Rewards: ";
			foreach (string r in levels[i].rewards) {
				l_sRewardLine += r + ", ";
			}
			l_sRewardLine += "| Unlocks: ";
			foreach (string u in levels[i].unlocks) {
				l_sRewardLine += u + ", ";
			}
			UnityEngine.Debug.Log (l_sRewardLine);
		}
	}
	
	/***************************************************/
	/* PUBLIC FUNCTIONS
	/***************************************************/
	public void AddXP(uint p_iXP) {
		// The sum has no cap; in an unchecked context, a total past uint.MaxValue wraps around.
		currXP += p_iXP;
	}
	
	public void SetInitialStats(uint p_iLevel, uint p_iXP) {
		
	}
	
	/// <summary>
	/// An ID that never appeared in the XML returns false, as does one still marked false.
	/// </summary>
	bool IsUnlocked(string p_sID) {
		if (unlocked.ContainsKey(p_sID)) {
			return unlocked[p_sID];
		}
		return false;
	}
	
	/***************************************************/
	/* EVENT FUNCTIONS
	/***************************************************/
	public uint GetCurrentXP() {
		return currXP;
	}
	public uint GetCurrentLevel() {
		return currLevel;
	}
}
