/*
 * Drives one coin-pack tile. In Start it finds NinjasUI and CoinsManager by scene object name.
 * Buying a pack increments a local counter and updates its "x" label, applies the doubler logic,
 * and then reports the pack ID and coin amount to NinjasUI. The first ID in CoinsManager.coinIDs
 * gets special treatment: it shows a multiplier label, buying it switches on
 * CoinsManager.CoinDoubler, and its purchased state shows the active text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinButton : MonoBehaviour
{
    #region Serialized Fields
    [SerializeField] private Text titleText;
    [SerializeField] private Text coinCostText;
    [SerializeField] private Text multiplier;
    [SerializeField] private Text coinsNumText;
    [SerializeField] private GameObject buyBtn;
    [SerializeField] private GameObject purchasedObject;
    [SerializeField] private Text boughtText;
    [SerializeField] private GameObject coinObject;
    [SerializeField] private Text activeText;
    [SerializeField] private GameObject buyButton;
    [SerializeField] private GameObject tutorialButton;
    #endregion Serialized Fields


    #region Private Vars
    private CoinsManager coinsManager;
    private NinjasUI ninjasUI;
    /// <summary>
    /// Every tile starts in the unpurchased state until something sets it otherwise.
    /// </summary>
    private CoinsManager.CoinButtonUIState buttonState = CoinsManager.CoinButtonUIState.unpurchased;
    private string coinID;
    private int numPurchased;
    #endregion Private Vars

    #region Getters & Setters
    public CoinsManager.CoinButtonUIState CoinButtonState
    {
        get { return buttonState; }
        set { buttonState = value; }
    }

    public string Name
    {
        get { return titleText.text; }
        set { titleText.text = value; }
    }

    public float Cost
    {
        // The value is exposed as a float but parsed with int.Parse, so the label must hold
        // whole-number text.
        get { return int.Parse(coinCostText.text); }
        set { coinCostText.text = value.ToString(); }
    }

    public string ID
    {
        get { return coinID; }
        // Setting the ID also shows or hides the multiplier label, so the ID should be assigned
        // after the label is wired.
        set 
        {
            coinID = value; 
            if (coinID == CoinsManager.coinIDs[0])//the first coin pack should display mulitplier
            {
                multiplier.enabled = true;

            }
            else
            {
                multiplier.enabled = false;
            }
        }
    }
    public int coinsNum
    {
        get { return int.Parse(coinsNumText.text); }
        set { coinsNumText.text = value.ToString(); }
    }
    public int NumPurchased
    {
        get { return numPurchased; }
        set { numPurchased = value; }
    }
    #endregion Getters & Setters
    #region Methods
    /// <summary>
    /// GameObject.Find needs active objects with exactly these names in the scene; if one is
    /// missing, the following GetComponent call throws.
    /// </summary>
    private void Start()
    {

        GameObject canvas = GameObject.Find("NinjasUICanvas");
        ninjasUI = canvas.GetComponent<NinjasUI>();

        GameObject ninjaStarManObj = GameObject.Find("PickupAndCoinManagers");
        coinsManager = ninjaStarManObj.GetComponent<CoinsManager>();

    }
    /// <summary>
    /// make sure to call this every time a coin pack is purchased
    /// </summary>
    public void UpdateNumPurchased(){

        // The counter is rendered with an "x" prefix, so a count of 3 shows as "x3".
        boughtText.text = "x" + numPurchased;

    }
    public void PurchaseCoinPack()
    {
        // The counter and label are updated locally before NinjasUI is told about the purchase.
        numPurchased++;
        UpdateNumPurchased();
        UpdateStateDoubler();
        ninjasUI.BuyCoinsButtonPressed(ID, coinsNum);
    }
    
    /// <summary>
    /// Only the two coin states are handled. For packs other than the first, the purchased branch
    /// leaves boughtText and activeText as they were.
    /// </summary>
    public void ChangeButtonState()
	{
		if(buttonState == CoinsManager.CoinButtonUIState.purchased)
		{
            if (coinID == CoinsManager.coinIDs[0])
            {
                activeText.enabled = true;
                boughtText.enabled = false;
            }
            buyButton.SetActive(false);
            coinObject.SetActive(false);
            tutorialButton.SetActive(true);
        }
        else if (buttonState == CoinsManager.CoinButtonUIState.unpurchased)
		{
            if (coinID == CoinsManager.coinIDs[0])
            {
                boughtText.enabled = false;
                activeText.enabled = false;
            }
            else
            {
                boughtText.enabled = true;
                activeText.enabled = false;
            }
            tutorialButton.SetActive(true);
			buyButton.SetActive(true);
			coinObject.SetActive(true);

		}
	}


    public void UpdateStateDoubler()
    {
        // Only the first pack changes state here, so every other pack stays buyable and keeps
        // counting purchases.
        if (coinID == CoinsManager.coinIDs[0])
        {
            buttonState = CoinsManager.CoinButtonUIState.purchased;
            // This writes to the CoinsManager found in Start, so Start must have run before any
            // purchase.
            coinsManager.CoinDoubler = true;
            ChangeButtonState();
        }
    }


	/// <summary>
	/// The shown title is passed as the item identifier.
	/// </summary>
	public void TutorialButton()
	{
        ninjasUI.tutorialDojoItemButtonPressed (NinjasUI.DojoItemType.Coin, Name);
	}
	
	public void ButtonSound(){
		ninjasUI.GenericSoundButton ();
	}
    #endregion Methods
}
