/*
 * Game mode that only runs the base Init in Awake; its start-up, update, pickup and hit hooks have
 * empty bodies, so it reacts to nothing.
 */
using UnityEngine;

public class CFuSaysScript : GenericGameMode
{
	#region MonoBehaviour
	void Awake()
	{
		Init();
	}
	
	void Start()
	{
	}
	#endregion
	
	#region GenericGameModeOverrides
	public override void InitMode()
	{
		
	}

	void Update()
	{
	}

	public override void GotPickupable( Pickupable.PickupType p_eType )
	{
	}

	public override void OnHit( FightManager.Characters p_eCharacter, Vector3 p_vPos, bool p_bFinish )
	{
	}
	#endregion
}
