/*
 * Shared base for shop cards that show a cost, an unlock level and an icon. Setting State decides
 * which buttons, labels and sprites are visible and picks the locked or normal icon.
 * CardController moves cards between Purchased and Active, and subclasses refresh themselves
 * through updateState.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseCard : MonoBehaviour
{
	public enum UIState
	{
		Locked,
		Unpurchased,
		Purchased,
		Active
	}
	
	public CardController controller;
	public UISprite iconSprite;
	public Text costLbl;
	public Text unlockLevelLbl;
	public GameObject coinSprite;
	public GameObject buyButton;
	public GameObject useButton;
	public GameObject activeSprite;
	public GameObject lockedSprite;
	public GameObject hoveredSprite;
	
	public string Name { get; set; }
	public int Cost { 
		// The cost is stored only as label text. Reading it parses that text and throws if it is
		// not a whole number.
		get { return int.Parse( costLbl.text ); }
		set { costLbl.text = value.ToString(); }
	}
	
	public int _unlockLevel;
	public int UnlockLevel { 
		get { return _unlockLevel; }
		set { 
			_unlockLevel = value; 
			unlockLevelLbl.text = "Level: " + _unlockLevel;
		}
	}
	
	public string Description { get; set; }
	
	public string Icon { get; set; }
	public string LockedIcon { get; set; }
	
	private UIState _state;
	public UIState State {
		get { return _state; }
		set {
			// Every case sets all the same labels and objects, so the result depends only on the
			// new state and never on the previous one.
			switch( value ) {
			case UIState.Locked:
				costLbl.enabled = false;
				coinSprite.SetActive( false );
				buyButton.SetActive( false );
				useButton.SetActive( false );
				activeSprite.SetActive( false );
				lockedSprite.SetActive( true );
				unlockLevelLbl.enabled = true;
				// Only the locked state shows the lock sprite and unlock level, and it swaps in
				// LockedIcon.
				iconSprite.spriteName = LockedIcon;
				break;
			case UIState.Unpurchased:
				costLbl.enabled = true;
				coinSprite.SetActive( true );
				buyButton.SetActive( true );
				useButton.SetActive( false );
				activeSprite.SetActive( false );
				lockedSprite.SetActive( false );
				unlockLevelLbl.enabled = false;
				iconSprite.spriteName = Icon;
				break;
			case UIState.Purchased:
				costLbl.enabled = false;
				coinSprite.SetActive( false );
				buyButton.SetActive( false );
				useButton.SetActive( true );
				activeSprite.SetActive( false );
				lockedSprite.SetActive( false );
				unlockLevelLbl.enabled = false;
				iconSprite.spriteName = Icon;
				break;
			case UIState.Active:
				costLbl.enabled = false;
				coinSprite.SetActive( false );
				buyButton.SetActive( false );
				useButton.SetActive( false );
				activeSprite.SetActive( true );
				lockedSprite.SetActive( false );
				unlockLevelLbl.enabled = false;
				iconSprite.spriteName = Icon;
				break;
			}

			_state = value;
		}
	}

	public virtual void updateState() {}
}
