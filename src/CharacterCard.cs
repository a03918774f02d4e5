/*
 * Shop card for one character. The buy and use handlers only log, updateState does nothing, and a
 * press asks the controller to rotate toward this card's list position.
 */
using System;
using UnityEngine;

public class CharacterCard : BaseCard
{
	#region BaseCard implementation
	public CharacterScript.AvatarTypes AvatarType { get; set; }

	public void buyButtonPressed()
	{
		Debug.Log("NinjasUI:: The Dojo Buy Character Button Button Pressed (Stub)!");
	}

	public void useButtonPressed()
	{
		Debug.Log("NinjasUI:: The Dojo Use Character Button Button Pressed (Stub)!");
	}

	public override void updateState ()
	{

	}
	#endregion

	
	public void OnPress() {
		controller.rotateTo( controller.Cards.IndexOf( this ));
	}
}
