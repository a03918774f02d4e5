using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The confirm-purchase panel: holds the item chosen in the dojo and shows its image, name and cost.
/// Its coin button buys the item when the player has the coins; its in-app button is not offered.
/// </summary>
public class PurchaseSelection : MonoBehaviour {

	public enum PurchaseType { character, accessory, arena, ninjaStar, upgrade, wordList }

	[SerializeField] private Image itemImage;
	[SerializeField] private Text itemNameText;
	[SerializeField] private Text coinCostText;
	[SerializeField] private Button coinButton;
	[SerializeField] private Button iapButton;
	[SerializeField] private NinjasUI ninjasUI;
	[SerializeField] private CoinsManager coinsManager;

	public PurchaseType Type { get; set; }
	public CharacterButton CharButtonType { get; set; }
	public AccessoryButton AccButtonType { get; set; }
	public ArenaButton ArenaButtonType { get; set; }
	public NinjaStarButton NinjaStarButtonType { get; set; }
	public UpgradeButton UpgradeButtonType { get; set; }
	public WordListButton WordButtonType { get; set; }
	public string ItemId { get; set; }
	public int CoinCost { get; set; }
	public bool IapAvailable { get; set; }

	public void ChangeButtonsStates(bool coinActive, bool iapActive) {
		coinButton.gameObject.SetActive(coinActive);
		iapButton.gameObject.SetActive(iapActive);
	}

	public void CoinPurchaseButton() {
		if (coinsManager.PlayerCoins < CoinCost) {
			Debug.Log("PurchaseSelection :: not enough coins for " + ItemId);
			gameObject.SetActive(false);
			ninjasUI.InsufficientFundsTutorialPanel();
			return;
		}
		// The item is recorded before the confirmation, so the store missions and the save see it.
		switch (Type) {
			case PurchaseType.character: CharButtonType.PurchasedState(); break;
			case PurchaseType.accessory: AccButtonType.PurchasedState(); break;
			case PurchaseType.arena: ArenaButtonType.PurchasedState(); break;
			case PurchaseType.upgrade: UpgradeButtonType.PurchasedState(); break;
			case PurchaseType.wordList: WordButtonType.PurchasedState(); break;
			case PurchaseType.ninjaStar: NinjaStarButtonType.PurchasedConfirmed(); break;
		}
		// Star packs are used up; only the doubler is kept among the purchases.
		if (Type != PurchaseType.ninjaStar || ItemId == NinjaStarManager.ninjaStarsIDs[0]) {
			coinsManager.AddToPurchaseCoinList(ItemId);
		}
		ninjasUI.CoinPurchaseConfirmed(CoinCost);
	}

	public void IapPurchaseButton() {
		gameObject.SetActive(false);
		ninjasUI.IAPUnavailableTutorialPanel();
	}

	public void CancelButton() {
		gameObject.SetActive(false);
	}

	public void UpdateDisplayedItem(Sprite itemSprite, string itemName, int coinCost) {
		itemImage.sprite = itemSprite;
		itemNameText.text = itemName;
		coinCostText.text = coinCost.ToString();
		Debug.Log("PurchaseSelection :: " + Type + " " + itemName + " for " + coinCost + " coins");
	}
}
