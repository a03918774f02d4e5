/*
 * Builds two card carousels, one for characters and one for accessories, from semicolon-separated
 * CSV rows, and previews the hovered pair on the fight manager's player model. Start must run
 * LoadCards before wiring the hover callbacks, because the callbacks read the controllers'
 * HoveredCard. Each hover reloads the player's body, head and accessory and shows previewUI while
 * either hovered card differs from its active card. OnDisable writes the active selections back to
 * the player and resets its rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterScreen : MonoBehaviour {
  public CardController characterCardController;
  public CardController accessoryCardController;
  public GameObject characterCardPrefab;
  public GameObject accessoryCardPrefab;
  public GameObject previewUI;
  
  public const string lockedTitle = "LOCKED";
  public const string lockedCharacterDescription = "You will need to master some more skills or get a LOT of dumb luck to unlock this Warrior! ";
  public const string lockedAccessoryDescription = "I could unlock this for you now, but I got this thing I really need to do and it's going to tie me up for the next couple hours. ";
  
  private Vector3 playerEulerAngles = new Vector3(0f, 0f, 0f);

  void OnEnable() {
    reset();
  }
  
  /// <summary>
  /// Commits the active character and accessory, not the hovered ones, so a hover preview that was
  /// never confirmed is undone when the screen closes.
  /// </summary>
  void OnDisable() {
    if (this.characterCardController.ActiveCard != null) {
      CharacterCard card = (CharacterCard)this.characterCardController.ActiveCard;
      if (card != null) {
        ManagerBase<FightManager>.GetInstance().player.LoadBody(card.AvatarType);
        ManagerBase<FightManager>.GetInstance().player.LoadHead(card.AvatarType);
      }
    }          

    if (this.accessoryCardController.ActiveCard != null) {
      AccessoryCard card = (AccessoryCard)this.accessoryCardController.ActiveCard;
      if (card != null) {
        ManagerBase<FightManager>.GetInstance().player.LoadAccessory(card.AccessoryType);
      }      
    }
    
    // Zeroes the player's rotation so the model faces its default direction outside this screen.
    ManagerBase<FightManager>.GetInstance().player.transform.eulerAngles = new Vector3(0,0,0);
  }

	// Use this for initialization
	void Start () {
    LoadCards();

    // A locked hovered character is shown as a silhouette with no accessory. An unlocked one gets
    // the hovered accessory only if that accessory is unlocked; otherwise the accessory already
    // loaded stays on.
    characterCardController.onHoveredCardChanged = delegate(int newIndex) {
      CharacterCard card = (CharacterCard)this.characterCardController.HoveredCard;
      ManagerBase<FightManager>.GetInstance().player.LoadBody(card.AvatarType);
      ManagerBase<FightManager>.GetInstance().player.LoadHead(card.AvatarType);
      if (card.State == BaseCard.UIState.Locked) {
        ManagerBase<FightManager>.GetInstance().player.SilhouetteCharacter(true);
        ManagerBase<FightManager>.GetInstance().player.LoadAccessory(AccessoryInfo.AccessoryType.None);
      } else {
        ManagerBase<FightManager>.GetInstance().player.SilhouetteCharacter(false);
        AccessoryCard accessoryCard = (AccessoryCard)this.accessoryCardController.HoveredCard;
        if (accessoryCard.State != BaseCard.UIState.Locked) {
          ManagerBase<FightManager>.GetInstance().player.LoadAccessory(accessoryCard.AccessoryType);
        }
      }

      // This compares card references. Preview stays visible while the hovered character or
      // accessory is not the active one, that is, while the shown pair is unsaved.
      previewUI.SetActive(this.characterCardController.ActiveCard != this.characterCardController.HoveredCard || this.accessoryCardController.ActiveCard != this.accessoryCardController.HoveredCard);
    };
    
    accessoryCardController.onHoveredCardChanged = delegate(int newIndex) {
      AccessoryCard card = (AccessoryCard)this.accessoryCardController.HoveredCard;
      // The hovered accessory is applied only when it and the hovered character are both unlocked,
      // so a silhouetted locked character never gains an accessory.
      if (card.State != BaseCard.UIState.Locked && this.characterCardController.HoveredCard.State != BaseCard.UIState.Locked) {
        ManagerBase<FightManager>.GetInstance().player.LoadAccessory(card.AccessoryType);
      }

      previewUI.SetActive(this.characterCardController.ActiveCard != this.characterCardController.HoveredCard || this.accessoryCardController.ActiveCard != this.accessoryCardController.HoveredCard);
    };
    
    reset();			
	}
  
  private void LoadCards() {
    // Each row must have at least six fields: name, cost, unlock level, description, icon and the
    // enum value as an integer. A non-numeric field makes int.Parse throw, and a short row throws
    // on indexing. Cards appear in row order.
    List<List<string>> characters = CSVParser.parseCSV("characters", ';');
    List<BaseCard> cards = new List<BaseCard>();
    for (int i = 0; i < characters.Count; i++) {
      List<string> characterData = characters[i];
      // Each card is spawned from the prefab as an NGUI child of the controller's GameObject, and
      // its card component is taken from that child's hierarchy.
      GameObject go = NGUITools.AddChild(characterCardController.gameObject, characterCardPrefab);
      CharacterCard card = (CharacterCard)go.GetComponentInChildren(typeof(CharacterCard));
      card.Name = characterData[0];
      card.Cost = int.Parse(characterData[1]);
      card.UnlockLevel = int.Parse(characterData[2]);
      card.Description = characterData[3];
      card.Icon = characterData[4];
      card.AvatarType = (CharacterScript.AvatarTypes)int.Parse(characterData[5]);
      cards.Add(card);
    }
    this.characterCardController.Cards = cards;
    
    List<List<string>> accessories = CSVParser.parseCSV("accessories", ';');
    List<BaseCard> accessoryCards = new List<BaseCard>();
    for (int i = 0; i < accessories.Count; i++) {
      List<string> accessoryData = accessories[i];
      GameObject go = NGUITools.AddChild(accessoryCardController.gameObject, accessoryCardPrefab);
      AccessoryCard card = (AccessoryCard)go.GetComponentInChildren(typeof(AccessoryCard));
      card.Name = accessoryData[0];
      card.Cost = int.Parse(accessoryData[1]);
      card.UnlockLevel = int.Parse(accessoryData[2]);
      card.Description = accessoryData[3];
      card.Icon = accessoryData[4];
      card.AccessoryType = (AccessoryInfo.AccessoryType)int.Parse(accessoryData[5]);
      // Accessory cards all get the same locked icon name; character cards keep whatever the
      // prefab sets.
      card.LockedIcon = "locked_accessory";
      accessoryCards.Add(card);
    }
    this.accessoryCardController.Cards = accessoryCards;
  }
    
  private void reset() {
  }
}
