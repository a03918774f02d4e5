using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The confirm-purchase panel: holds the item chosen in the dojo and shows its image, name and cost.
/// </summary>
public class PurchaseSelection : MonoBehaviour {

	public enum PurchaseType { character, accessory, arena, ninjaStar, upgrade, wordList }

	[SerializeField] private Image itemImage;
	[SerializeField] private Text itemNameText;
	[SerializeField] private Text coinCostText;
	[SerializeField] private Button coinButton;
	[SerializeField] private Button iapButton;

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

	public void UpdateDisplayedItem(Sprite itemSprite, string itemName, int coinCost) {
		itemImage.sprite = itemSprite;
		itemNameText.text = itemName;
		coinCostText.text = coinCost.ToString();
		Debug.Log("PurchaseSelection :: " + Type + " " + itemName + " for " + coinCost + " coins");
	}
}
