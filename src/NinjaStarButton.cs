/*
 * Shows one star pack in the shop and runs its purchase. A tap sends the ID, coin price, sprite,
 * name and this button to NinjasUI. PurchasedConfirmed then raises the manager's count, adds stars
 * or turns on the doubler, and saves. NinjaStarManager holds the per-pack counters and the doubler
 * flag, and numPurchased here is only a display copy reloaded from them. AttachNinjaStarManager
 * and AttachNinjasUI must be called before any purchase, count update or tutorial call, since
 * those methods use both fields without null checks. NinjaStarID should be set before
 * ChangeButtonState or UpdateNumPurchasedText, because both branch on it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop button for one ninja star pack. ninjaStarsIDs[0] is a one-time doubler; indexes 1 to 5 are
/// packs whose purchase counts are held in NinjaStarManager.
/// </summary>
public class NinjaStarButton : MonoBehaviour
{
    #region Serialized Fields
    [SerializeField] private Text titleText;
    [SerializeField] private Text multiplier;
    [SerializeField] private Text NumText;
    [SerializeField] private Text CoinText;
    [SerializeField] private GameObject coinObject;
    [SerializeField] private Text activeText;
    [SerializeField] private GameObject buyButton;
    [SerializeField] private GameObject purchasedObject;
    [SerializeField] private Text boughtText;
    [SerializeField] private GameObject tutorialButton;

	[SerializeField] private Sprite starSprite;
	#endregion Serialized Fields

	#region Private Vars
	private NinjaStarManager ninjaStarManager;
	private NinjasUI ninjasUI;
	/// <summary>
	/// Starts as unpurchased, so ChangeButtonState shows the buy controls unless a purchased state
	/// was set first.
	/// </summary>
	private NinjaStarManager.StarButtonUIState buttonState = NinjaStarManager.StarButtonUIState.unpurchased;
	private string ID;
	private int numPurchased;
	#endregion Private Vars

	#region Getters & Setters
	public NinjaStarManager.StarButtonUIState CoinButtonState {
		get { return buttonState; }
		set { buttonState = value; }
	}

	public string Name {
		get { return titleText.text; }
		set { titleText.text = value; }
	}

	public string NinjaStarID {
		get { return ID; }
		set {
			ID = value; 
			// String == is an exact, case-sensitive comparison, so only an ID identical to the
			// doubler's entry shows the multiplier label.
			if (ID == NinjaStarManager.ninjaStarsIDs[0]) {
				multiplier.enabled = true;

			} else {
				multiplier.enabled = false;
			}
		}
	}

	/// <summary>
	/// Like the coin price below, the star count exists only as label text, and int.Parse throws if
	/// the label is not a plain integer.
	/// </summary>
	public int NinjaStarsNum {
		get { return int.Parse(NumText.text); }
		set { NumText.text = value.ToString(); }
	}

	public int NinjaStarsCoins {
		get { return int.Parse (CoinText.text); }
		set { CoinText.text = value.ToString(); }
	}

	public int NumPurchased {
		get { return numPurchased; }
		set { numPurchased = value; }
	}
	#endregion Getters & Setters

	#region Methods
	private void Start ()
	{
     

    }

	public void AttachNinjaStarManager(NinjaStarManager manager)
	{
		ninjaStarManager = manager;
	}

	public void AttachNinjasUI(NinjasUI manager)
	{
		ninjasUI = manager;
	}

	/// <summary>
	/// Reloads the count from the manager field that matches this pack; the doubler and unknown IDs
	/// show "x0".
	/// </summary>
	public void UpdateNumPurchasedText(){
		
		if( NinjaStarID == NinjaStarManager.ninjaStarsIDs[0]){
			numPurchased = 0;
		}else if( NinjaStarID == NinjaStarManager.ninjaStarsIDs[1]){
			numPurchased = ninjaStarManager.StarPack1_NumPurchased ;

		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[2]){
			numPurchased = ninjaStarManager.StarPack2_NumPurchased;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[3]){
			numPurchased = ninjaStarManager.StarPack3_NumPurchased ;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[4]){
			numPurchased = ninjaStarManager.StarPack4_NumPurchased;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[5]){
			numPurchased = ninjaStarManager.StarPack5_NumPurchased ;
		}else{
			Debug.Log("NinjaStarButton :: num purchased for pack not found.");
			numPurchased = 0;
		}
        // For example, a manager StarPack2 count of 3 shows "x3" on the second pack's button.
        boughtText.text = "x" + numPurchased;
    }


    /// <summary>
    /// Raises the manager's counter, not the local one, then copies it back through
    /// UpdateNumPurchasedText.
    /// </summary>
    public void AddToNumPurchased()
	{

		// Nothing is counted for the doubler, because its ownership is kept in the manager's
		// NinjaStarDoubler flag instead.
		if( NinjaStarID == NinjaStarManager.ninjaStarsIDs[0]){
			numPurchased = 0;
		}else if( NinjaStarID == NinjaStarManager.ninjaStarsIDs[1]){
			ninjaStarManager.StarPack1_NumPurchased ++;

		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[2]){
			ninjaStarManager.StarPack2_NumPurchased ++;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[3]){
			ninjaStarManager.StarPack3_NumPurchased ++;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[4]){
			ninjaStarManager.StarPack4_NumPurchased ++;
		}else if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[5]){
			ninjaStarManager.StarPack5_NumPurchased ++;
		}else{
			Debug.Log("NinjaStarButton :: num purchased for pack not found.");
			numPurchased = 0;
			}
		UpdateNumPurchasedText();

	}

	public void PurchaseNinjaStarsPack()
	{
	        // Once the doubler is owned, further taps do nothing.
	        if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[0] && ninjaStarManager.NinjaStarDoubler){
                return;
            }else{
				// The price is parsed from CoinText at tap time, so a non-numeric label throws
				// here before NinjasUI is reached.
				ninjasUI.BuyNinjaStarsButton (ID, NinjaStarsCoins, starSprite, Name,this);

			}
        }
/// <summary>
/// Called after NinjasUI confirms the purchase. The local increment is overwritten right away by
/// AddToNumPurchased, because it reloads the count from the manager.
/// </summary>
public void PurchasedConfirmed()
        {
    
                numPurchased ++;
                AddToNumPurchased ();


            // Ordinary packs add their stars; the doubler only switches its flag and state.
            if(ID != NinjaStarManager.ninjaStarsIDs[0]){

                   // The stars added equal the pack's NumText value, so a label of 50 adds 50
                   // stars for each confirmed purchase.
                   ninjaStarManager.AddPurchasedNinjaStars(NinjaStarsNum);
                }else {
                    UpdateStateDoubler();
                }

            // Saves after every confirmed purchase so the new counts and stars persist.
            ninjaStarManager.SaveStarsData ();
        }


   



	/// <summary>
	/// The ID check makes this do nothing for ordinary packs, so only the doubler button changes
	/// state here.
	/// </summary>
	public void UpdateStateDoubler()
	{
		if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[0])
		{
			buttonState = NinjaStarManager.StarButtonUIState.purchased;
            ninjaStarManager.NinjaStarDoubler = true;
			ChangeButtonState();
		}
	}


	/// <summary>
	/// Only the purchased and unpurchased states are handled. In the purchased state every pack
	/// hides its buy controls. Only the doubler also swaps its bought text for the active text, and
	/// ordinary packs leave boughtText as it was.
	/// </summary>
	public void ChangeButtonState()
	{
		

		if(buttonState == NinjaStarManager.StarButtonUIState.purchased)
		{
            if(NinjaStarID == NinjaStarManager.ninjaStarsIDs[0])
            {
                activeText.enabled = true;
                boughtText.enabled = false;
            }
            buyButton.SetActive(false);
            coinObject.SetActive(false);
            tutorialButton.SetActive(true);

        }
        else if (buttonState == NinjaStarManager.StarButtonUIState.unpurchased)
		{
            // The doubler never shows a bought count, because its numPurchased is always set to 0.
            if (NinjaStarID == NinjaStarManager.ninjaStarsIDs[0])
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
	/// <summary>
	/// The item name is the current title label text, so it follows whatever Name was last set to.
	/// </summary>
	public void TutorialButton()
	{
        ninjasUI.tutorialDojoItemButtonPressed(NinjasUI.DojoItemType.NinjaStar, Name);
	}

	public void ButtonSound(){
		ninjasUI.GenericSoundButton ();
	}
    #endregion Methods
}
