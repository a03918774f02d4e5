/*
 * Loads the same character and accessory CSV resources that CharacterScreen uses, so the column
 * layout must match. GetUnlocksForLevel appends to the caller's list and does not clear it. For
 * every row whose unlock level (column 2) equals the level it adds the name (column 0), characters
 * first and then accessories. Start must have run before that call.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockManager : ManagerBase<UnlockManager> {
  
  public List<List<string>> CharactersData { get; set; }
  public List<List<string>> AccessoryData { get; set; }

  // Use this for initialization
  void Start () {
    CharactersData = CSVParser.parseCSV("characters", ';');
    AccessoryData = CSVParser.parseCSV("accessories", ';');
  }

  public void GetUnlocksForLevel(int p_iLevel, ref List<string> o_lUnlockNames) {
    
    for (int i = 0; i < CharactersData.Count; i++) {
      List<string> characterData = CharactersData[i];
      int unlockLevel = int.Parse(characterData[2]);
      if (unlockLevel == p_iLevel) {
        o_lUnlockNames.Add(characterData[0]);
      }
    }
    
    for (int i = 0; i < AccessoryData.Count; i++) {
      List<string> accessoryData = AccessoryData[i];
      int unlockLevel = int.Parse(accessoryData[2]);
      if (unlockLevel == p_iLevel) {
        o_lUnlockNames.Add(accessoryData[0]);
      }
    }
  }
}
