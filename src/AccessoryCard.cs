/*
 * Shop card for one accessory. The buy and use handlers only log, updateState does nothing, and a
 * press asks the controller to rotate toward this card's list position.
 */
using System;
using UnityEngine;

public class AccessoryCard : BaseCard
{
	#region BaseCard implementation
	public AccessoryInfo.AccessoryType AccessoryType { get; set; }

	public void useButtonPressed()
	{
		Debug.Log("NinjasUI:: The Dojo Use Accessory Button Button Pressed (Stub)!");
	}

	public void buyButtonPressed()
	{
		Debug.Log("NinjasUI:: The Dojo Buy Accessory Button Button Pressed (Stub)!");
	}

	public override void updateState ()
	{

	}
	#endregion

	
	public void OnPress() {
		controller.rotateTo( controller.Cards.IndexOf( this ));
	}
}
