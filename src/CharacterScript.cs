/*
 * Drives one fighter in a Unity scene by building it from separately loaded body, head, weapon and
 * accessory prefabs, each attached to named bones of the body rig. Animations run through bool
 * parameters on the body and head Animators. A request either plays at once or waits in a
 * first-in, first-out queue; Update clears each bool once the Animator has entered the matching
 * state, then starts the next queued one. Update also reads float curves the Animator exposes
 * (SoundQueue, ReactionMeter, FinishingState) to trigger sounds, hit reactions and effects through
 * the shared FightManager. It also moves the character toward a target, applies gravity while
 * falling, fades a white flash and fires random taunts after long stretches with no new animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterScript : MonoBehaviour
{	
	// character model
	public enum AvatarTypes
	{
		AT_None = 0,
		AT_KungFuMale,
		AT_KungFuFemale,
		AT_KungFuFemale2,
		AT_MuiThaiFemale,
		AT_MuiThaiFemale2,
		AT_NinjaMale,
		AT_NinjaFemale,
		AT_WrestlerMale,
		AT_WrestlerMale2,
		AT_WrestlerMale3,
		AT_Robot,
		AT_PunkMale,
		AT_Skeleton,
		AT_AlienMale,
		AT_MonkMale1,	// Tai Chi
		AT_MonkMale2,	// Meditating
		AT_KarateMale,
		AT_WushuFemale,	// Tai Chi
		AT_Troll,
		AT_cFu,			// karate
		AT_NinjaGame,
		AT_NinjaGame2,
	};
	
	/// <summary>
	/// Each value is also a column in the mouth texture strip; SetMouth offsets the UV by value
	/// sixths, so inserting or reordering entries changes which frame shows.
	/// </summary>
	public enum Mouths
	{
		Hit = 0,
		Taunt,
		KnockOut,
		LevelUp,
		Idle,
		Attack,
	};
	
	
	// partilce
	public enum ParticlePositions
	{
		PP_High = 0,
		PP_Medium,
		PP_Low,
	};
	
	/// <summary>
	/// Last mouth applied by SetMouth; it starts as Hit (0) and lets SetMouth return early on
	/// repeated requests.
	/// </summary>
	private Mouths	currMouth;
	
	public bool		isMoving;
	public bool		isFalling;
	public bool		isShowing;
	/// <summary>
	/// Within this class isSwitching is only read, by IsIdle, which reports not idle while it is
	/// set.
	/// </summary>
	public bool		isSwitching;
	/// <summary>
	/// Target and per-second velocity set by MoveTo; moveSpeed is also reused as the falling
	/// velocity, so Enter zeroes it before a fall.
	/// </summary>
	private Vector3 destPos;
	private Vector3	moveSpeed;
	/// <summary>
	/// While above zero, the idle branch of Update counts it down and holds back queued animations,
	/// and QueueAnim queues instead of playing.
	/// </summary>
	private float	delayTime;
	private float	flashTime;
	
	/// <summary>
	/// Asset name stems indexed by AvatarTypes; the loaders append _body or _head and load from the
	/// characters resource folder, so entry count and order must match the enum (23 entries for
	/// values 0 to 22).
	/// </summary>
	private string[] avatarNames = { "", "char_kFuMale", "char_kFuFemale", "char_kFuFemale2", "char_MuiThaiF", "char_MuiThaiF2", 
									"char_ninjaMale", "char_ninjaFemale", "char_wrestlerMale", "char_wrestlerMale2", "char_wrestlerMale3", 
									"char_robotMale", "char_punkMale", "char_skeleton", "char_alienMale", "char_monkMale", "char_monkMale2",
									"char_karateMale", "char_wushuFemale", "char_troll", "char_cFu", "Ninja", "Ninja2"
								};
	/// <summary>
	/// Extra height per head type added by GetHeight; its 13 entries cover AT_None through
	/// AT_PunkMale.
	/// </summary>
	private float[] headHeights = { 0.638f, 0.701f, 0.703f, 0.611f, 0.714f, 0.852f, 0.708f, 0.607f, 0.709f, 0.771f, 0.605f, 0.852f, 0.0f };
	
	// accessories
	public GameObject		accessory;
	public AccessoryInfo.AccessoryType	accessoryType = AccessoryInfo.AccessoryType.None;
	
	// weapon
	public enum WeaponStyles
	{
		WS_Slashing = 0,
		WS_Piercing,
		WS_Bashing,
		WS_Fisting,
	};
	
	/// <summary>
	/// Indexed by WeaponTypes: Katana slashes, Boxing and None use fists, Hammer bashes; no type
	/// maps to WS_Piercing.
	/// </summary>
	private WeaponStyles[] weaponStyle = {	WeaponStyles.WS_Slashing, WeaponStyles.WS_Fisting, 
											WeaponStyles.WS_Bashing, WeaponStyles.WS_Fisting };
	/// <summary>
	/// Indexed by WeaponStyles and used both as Animator bool names and as part of the idle state
	/// prefix built in Update; Fisting has an empty entry, and SwitchWeaponStyle only loops over
	/// the first three.
	/// </summary>
	private string[] weaponStyleNames = { "Slashing", "Piercing", "Bashing", "" };
	
	public enum WeaponTypes
	{
		WT_Katana = 0,
		WT_Boxing,
		WT_Hammer,
		WT_None,
	};
	
	/// <summary>
	/// Length of the white flash in seconds; Update divides the remaining flashTime by it to get a
	/// whiteness going from 1 down to 0.
	/// </summary>
	private readonly float maxFlashTime = 0.4f;
	
	public GameObject		weapon, weaponOther;
	/// <summary>
	/// Starts at fists with no weapon; AttachWeaponToBody derives the style from weaponType through
	/// the weaponStyle table.
	/// </summary>
	private WeaponStyles	currWeaponStyle = WeaponStyles.WS_Fisting;
	private WeaponTypes		weaponType = WeaponTypes.WT_None;

	// char model
	private AvatarTypes	 headType = AvatarTypes.AT_None;
	public  AvatarTypes	 bodyType = AvatarTypes.AT_None;
	
	/// <summary>
	/// Ranges for the random picks: Attack1 to 12, Taunt1 to 4 and FinishingAttack1 to 3, so the
	/// Animator needs bool parameters and states with those names.
	/// </summary>
	public static int	 MAX_NUM_ATTACKS = 12;
	public static int	 MAX_NUM_TAUNTS = 4;
	public static int	 MAX_NUM_FINISHING = 3;
	
	// accessorie
	private AccessoryInfo.AccessoryType	nextAccessoryType = AccessoryInfo.AccessoryType.None;
	private AvatarTypes nextAvatarType = AvatarTypes.AT_None;

	// body/head part.
	public GameObject	body;
	public GameObject	head;
	protected Animator	modelAnimator;
	protected Animator	headAnimator;
	
	/// <summary>
	/// Head Animator bools that Update clears once the head reaches the matching Base.Head state,
	/// so these head clips fire once per request.
	/// </summary>
	private string[] headAnimationNames = { "FinishingAttack", "Hit" };
	/// <summary>
	/// Last integer values seen on the Animator's ReactionMeter, SoundQueue and FinishingState
	/// curves; Update acts only when a curve's integer part changes.
	/// </summary>
	public	int	currReactionMeter;
	public	int	currAudio;
	public	int	currFinishing;
	public	int	finishingScreenshotPoint;
	
	public GameObject	powParticle;
	/// <summary>
	/// Effect instances created in Start at scene root and reused for every hit or block.
	/// </summary>
	private HitEffectsScript	powInstance;
	
	public GameObject	blockParticle;
	private HitEffectsScript	blockInstance;
	
	/// <summary>
	/// queuedAnimations holds requests waiting for idle in first-in order; playingAnimations holds
	/// names whose Animator bool is set and whose state has not yet been confirmed entered.
	/// </summary>
	private List<string> queuedAnimations;
	private List<string> playingAnimations;
	
	/// <summary>
	/// Seconds since the last PlayAnim, and the random limit after which Update queues a taunt.
	/// </summary>
	private float tauntTime;
	private float tauntLimit;
	
	/// <summary>
	/// Who the current attack hits; set by Attack, DashAttack and FinishHim and passed to
	/// FightManager.TriggerReaction, with C_NumOfActors as the starting value.
	/// </summary>
	private FightManager.Characters target = FightManager.Characters.C_NumOfActors;
		
	public bool isNinja;
	private bool hasMouth;
	
	/// <summary>
	/// Looked up from the FightManager singleton on each access rather than cached.
	/// </summary>
	FightManager fightManager 
	{
		get
		{
			return ManagerBase<FightManager>.GetInstance() as FightManager;
		}
	}
	private bool	_flipped;
	/// <summary>
	/// Setting it updates the Animator's Flipped bool and re-runs AttachWeaponToBody, because a
	/// non-fist weapon moves to the right hand when flipped and to the left hand otherwise.
	/// </summary>
	public bool flipped
	{
		get
		{
			return _flipped;
		}
		set
		{
			if( modelAnimator )
			{
				modelAnimator.SetBool( "Flipped", value );	
			}
			_flipped = value;
			AttachWeaponToBody();
		}
	}
	
	//fetch position
	public Vector3 pos
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}
	
	public AvatarTypes GetHeadType( )
	{
		return headType;
	}
	public AvatarTypes GetBodyType( )
	{
		return bodyType;
	}
	
	/// <summary>
	/// The animation lists are created here, so calls such as PlayAnim and QueueAnim must come
	/// after Start. Zeroing tauntTime after NewTauntTime starts the countdown to the first taunt.
	/// </summary>
	void Start( )
	{
		queuedAnimations = new List<string>();
		playingAnimations = new List<string>();
		NewTauntTime();
		tauntTime = 0;
		
		// Effect prefabs are instantiated without a parent, so setting their localPosition places
		// them in world space; Stop keeps them hidden until TriggerParticle.
		GameObject powGO = GameObject.Instantiate( powParticle ) as GameObject;
		powInstance = powGO.GetComponent<HitEffectsScript>();
		powInstance.transform.localPosition = transform.localPosition;
		powInstance.Stop();
		
		GameObject blockGO = GameObject.Instantiate( blockParticle ) as GameObject;
		blockInstance = blockGO.GetComponent<HitEffectsScript>();
		blockInstance.transform.localPosition = transform.localPosition;
		blockInstance.Stop();
	}
	
	/// <summary>
	/// Releases the separately instantiated parts and effects; the effects sit at scene root and
	/// would otherwise outlive this object.
	/// </summary>
	void OnDestroy( )
	{
		UnloadModels( );
		UnloadWeapon( );
		UnloadAccessory( );
		
		if( powInstance )
		{
			GameObject.Destroy(powInstance.gameObject);
			powInstance = null;
		}
		if( blockInstance )
		{
			GameObject.Destroy(blockInstance.gameObject);
			blockInstance = null;
		}
	}
	
	/// <summary>
	/// Does nothing when the type is already loaded or is AT_None. The accessory hangs on a body
	/// bone, so it is moved onto this object's own transform before the old body is destroyed and
	/// stays there until AttachAccessoryToBody runs again.
	/// </summary>
	public void LoadBody( AvatarTypes p_eAvatar )
	{
		if( p_eAvatar != bodyType && p_eAvatar != AvatarTypes.AT_None )
		{
			bodyType = p_eAvatar;
			
			if( this.accessory )
			{
				this.accessory.transform.parent = transform;
			}
			// The head and weapons hang on the old body's bones, so they are moved off it too.
			if( head ) { head.transform.parent = transform; }
			if( weapon ) { weapon.transform.parent = transform; }
			if( weaponOther ) { weaponOther.transform.parent = transform; }
			
			if( body )
			{
				// DestroyImmediate removes the old body now instead of at the end of the frame, so
				// later Find calls see only the new rig.
				GameObject.DestroyImmediate( body );
				body = null;
			}
				
			string bodyAssetName = avatarNames[(int) bodyType];
			bodyAssetName += "_body";
			UnityEngine.Object asset = Resources.Load( "characters/" + bodyAssetName, typeof(GameObject ) );
			body = GameObject.Instantiate ( asset ) as GameObject;
			body.transform.parent = transform;
			body.transform.localRotation = Quaternion.identity;
			body.transform.localPosition = Vector3.zero;
			
			modelAnimator = body.GetComponent<Animator>();
			// Bodies with a second Animator layer get it at full weight; one-layer bodies skip
			// this.
			if( modelAnimator.layerCount > 1 )
			{
				modelAnimator.SetLayerWeight( 1, 1.0f );
			}
			// A new Animator starts with default parameters, so the current flip state is pushed
			// into it.
			modelAnimator.SetBool( "Flipped", _flipped );
			
			AttachHeadToBody();
			AttachWeaponToBody();
		}
	}
	
	/// <summary>
	/// Same skip rule as LoadBody. The accessory is moved off the old head before it is destroyed,
	/// then reattached at the end once head and weapon are in place.
	/// </summary>
	public void LoadHead( AvatarTypes p_eAvatar )
	{
		if( p_eAvatar != headType && p_eAvatar != AvatarTypes.AT_None )
		{
			headType = p_eAvatar;
			if( this.accessory )
			{
				this.accessory.transform.parent = transform;
			}
			
			if( head )
			{
				GameObject.DestroyImmediate( head );
				head = null;
			}
			
			// The new head is created at scene root and only parented to the neck bone by
			// AttachHeadToBody, which needs a body; with no body loaded it stays unattached until
			// LoadBody runs.
			head = GameObject.Instantiate( Resources.Load( "characters/" + avatarNames[(int) headType] + "_head", typeof(GameObject ) ) ) as GameObject;
			head.transform.localRotation = Quaternion.identity;
			head.transform.localPosition = Vector3.zero;
			head.name = "Head";
			headAnimator = head.GetComponent<Animator>();
			
			// hasMouth gates every SetMouth call, so a head without a mesh_mouth child never gets
			// mouth changes.
			Transform mouthTransform = head.transform.Find( "mesh_mouth" );
			hasMouth = mouthTransform != null;
			if( !hasMouth )
			{
				Debug.Log( "Couldn't find mouth in model: " + head.name );
			}
			SetMouth( Mouths.Idle );
			
			AttachHeadToBody();
			AttachWeaponToBody();
			AttachAccessoryToBody();
		} 
	}
	
	
	/// <summary>
	/// Applies only while the computer head accessory is loaded and the texture is wider than 8
	/// pixels; every material on the char_computerHead child whose name starts with mat_screen gets
	/// it as its main texture.
	/// </summary>
	public void SetComputerHeadTexture( Texture p_Texture )
	{
		if( this.accessory != null && accessoryType == AccessoryInfo.AccessoryType.ComputerHead )
		{
			if( p_Texture && p_Texture.width > 8 )
			{
				Transform comTransform = accessory.transform.Find( "char_computerHead" );
				if( comTransform )
				{
					Renderer comRenderer = comTransform.gameObject.GetComponent<Renderer>();
					
					for(int iMat = 0; iMat < comRenderer.materials.Length; ++iMat ) 
					{
						if( comRenderer.materials[iMat].name.StartsWith( "mat_screen" ) )
						{
							comRenderer.materials[iMat].mainTexture = p_Texture;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Asking for the current type does nothing. The old accessory is removed first, which also
	/// shows the head again, so passing None just unloads.
	/// </summary>
	public void LoadAccessory( AccessoryInfo.AccessoryType p_eAccessory )
	{
		if( p_eAccessory != accessoryType )
		{
			UnloadAccessory( );
			
			if( p_eAccessory != AccessoryInfo.AccessoryType.None )
			{
				accessoryType = p_eAccessory;
				int acc_idx = (int) accessoryType;
				// If the type has no entry in FightManager.accessoryInfo, accessoryType is still
				// recorded but no object is created, and AttachAccessoryToBody then does nothing
				// because accessory is null.
				if ( acc_idx < fightManager.accessoryInfo.Length &&  fightManager.accessoryInfo[acc_idx]  != null)
				{
					AccessoryInfo accessoryInfo = fightManager.accessoryInfo[acc_idx]; 
					accessory = Instantiate( Resources.Load("accessories/" + accessoryInfo.m_strAssetName, typeof(GameObject) ) ) as GameObject;
				}
				
				AttachAccessoryToBody();
			}  
		}
	}
	
	/// <summary>
	/// Sets exactly one of the Slashing, Piercing and Bashing bools to true for those styles; for
	/// WS_Fisting, index 3, all three end up false.
	/// </summary>
	private void SwitchWeaponStyle( WeaponStyles p_eNewWeaponStyle )
	{
		if( currWeaponStyle != p_eNewWeaponStyle )
		{
			currWeaponStyle = p_eNewWeaponStyle;
			if( modelAnimator )
			{
				for( int iStyle = 0; iStyle < 3; ++iStyle )
				{
					modelAnimator.SetBool( weaponStyleNames[iStyle], (int) p_eNewWeaponStyle == iStyle );
				}
			}
			
		}
	}
	
	/// <summary>
	/// Parents the head to the Neck2 bone with zero local offset and rotation; if that bone path is
	/// missing the head stays where it was. SwitchShader then converts the body's materials, head
	/// included, to the toon shader that flash and silhouette rely on.
	/// </summary>
	void AttachHeadToBody()
	{
		if( body != null && head != null )
		{
			Transform transform = body.transform.Find( "Root/Pelvis/Spine1/Spine2/Neck1/Neck2" );
			if( transform != null )
			{
				head.transform.parent = transform;
				head.transform.localRotation = Quaternion.identity;
				head.transform.localPosition = Vector3.zero;
			}
			else
			{
				Debug.Log( "Couldn't find Neck in model: " + body.name );
			}
			SwitchShader( );
		}
	}
	
	void AttachWeaponToBody( )
	{
		// Needs both a body and a weapon; weaponType picks the style through the weaponStyle
		// table.
		if( body != null && weapon != null )
		{
			if( weaponStyle[(int) weaponType] == WeaponStyles.WS_Fisting)
			{
				// Fist style puts weapon on the right hand bone and weaponOther on the left,
				// whatever the flip; a missing bone hides that piece instead.
				Transform handTransform = body.transform.Find( "Root/Pelvis/Spine1/Spine2/R_Clav/R_Shoulder/R_Elbow/R_Wrist/R_Weapon" );
				SwitchWeaponStyle( WeaponStyles.WS_Fisting);
				if( handTransform != null )
				{
					weapon.SetActive( true );
					weapon.transform.parent = handTransform;
					weapon.transform.localRotation = Quaternion.identity;
					weapon.transform.localPosition = Vector3.zero;
				}
				else
				{
					Debug.Log( "Couldn't find hand in model: " + body.name );
					weapon.SetActive( false );
				}
				
				handTransform = body.transform.Find( "Root/Pelvis/Spine1/Spine2/L_Clav/L_Shoulder/L_Elbow/L_Wrist/L_Weapon" );
				if( handTransform != null )
				{
					weaponOther.SetActive( true );
					weaponOther.transform.parent = handTransform;
					weaponOther.transform.localRotation = Quaternion.identity;
					weaponOther.transform.localPosition = Vector3.zero;
				}
				else
				{
					Debug.Log( "Couldn't find hand in model: " + body.name );
					weaponOther.SetActive( false );
				}
			}
			else
			{
				// A single weapon goes to the left hand normally and the right hand when flipped;
				// if the bone is missing the weapon is hidden and the Animator falls back to fist
				// style.
				Transform handTransform = null;
				if (!flipped)
				{
					handTransform = body.transform.Find( "Root/Pelvis/Spine1/Spine2/L_Clav/L_Shoulder/L_Elbow/L_Wrist/L_Weapon" );
				}
				else
				{
					handTransform = body.transform.Find( "Root/Pelvis/Spine1/Spine2/R_Clav/R_Shoulder/R_Elbow/R_Wrist/R_Weapon" );					
				}		
				if( handTransform != null )
				{
					weapon.SetActive( true );
					weapon.transform.parent = handTransform;
					weapon.transform.localRotation = Quaternion.identity;
					weapon.transform.localPosition = Vector3.zero;
					SwitchWeaponStyle( weaponStyle[(int) weaponType] );
				}
				else
				{
					Debug.Log( "Couldn't find hand in model: " + body.name );
					weapon.SetActive( false );
					SwitchWeaponStyle( WeaponStyles.WS_Fisting );
				}
			}
		}
	}	
	
	/// <summary>
	/// Needs body, head and accessory all loaded. The computer head accessory replaces the head, so
	/// the head is hidden for it and shown for any other accessory; the bone and the per-body-type
	/// pose come from the AccessoryInfo entry.
	/// </summary>
	public void AttachAccessoryToBody()
	{
		if( body != null && head != null && accessory != null ) //do not attach if have not chose body
		{	
			AccessoryInfo info = fightManager.accessoryInfo[ (int)accessoryType ];
			if(accessoryType == AccessoryInfo.AccessoryType.ComputerHead)
				head.gameObject.SetActive(false);
			else
				head.gameObject.SetActive(true);
			Transform transform = body.transform.Find( info.m_strBone);
			if( transform != null )
			{
				accessory.SetActive( true );
				accessory.transform.parent = transform;
				info.UpdateTransform(accessory, bodyType );
			}
			else
				Debug.Log( "Couldn't find " + info.m_strBone + " in model: " + body.name );
		}
	}
	
	/// <summary>
	/// Swaps every material using the built-in Diffuse shader on the body and its children to
	/// FightManager's default shader, with _Amount 0 and the toon ramp texture. Materials already
	/// switched no longer match Diffuse, so repeated calls leave them alone.
	/// </summary>
	public void SwitchShader( )
	{	
		Renderer[] rendererObjects = body.transform.GetComponentsInChildren<Renderer>();
		for(int i = 0; i < rendererObjects.Length; i++)
		{
			for(int j = 0; j < rendererObjects[i].materials.Length; j++)
			{
				if(rendererObjects[i].materials[j].shader.name.Equals("Diffuse"))
				{
					rendererObjects[i].materials[j].shader = (ManagerBase<FightManager>.GetInstance() as FightManager).defaultShader;
					rendererObjects[i].materials[j].SetFloat( "_Amount", 0.0f );
					rendererObjects[i].materials[j].SetTexture( "_Ramp", (ManagerBase<FightManager>.GetInstance() as FightManager).toonRamping);
				}
			}
		}
	}
	
	/// <summary>
	/// Only materials already on the default shader are touched, so SwitchShader must have run
	/// first; Flash drives the amount from 1 toward 0.
	/// </summary>
	public void SetShaderWhiteness( float p_fAmount )
	{
		Renderer[] rendererObjects = body.transform.GetComponentsInChildren<Renderer>();
		for(int i = 0; i < rendererObjects.Length; i++)
		{
			for(int j = 0; j < rendererObjects[i].materials.Length; j++)
			{
				if(rendererObjects[i].materials[j].shader.name.Equals(fightManager.defaultShader.name))
				{
					rendererObjects[i].materials[j].SetFloat( "_Amount", p_fAmount );
				}
			}
		}
	}
	
	/// <summary>
	/// Tints default-shader materials black for a silhouette or white to restore them, and hides
	/// the mouth mesh while silhouetted because it is a separate child of the head. Needs both body
	/// and head loaded.
	/// </summary>
	public void SilhouetteCharacter(bool silhouette)
	{
		Color silhouetteColor = silhouette ? Color.black : Color.white;
		Renderer[] rendererObjects = body.transform.GetComponentsInChildren<Renderer>();
		
		foreach (Renderer rendererObject in rendererObjects)
		{
			foreach (Material material in rendererObject.materials)
			{
				if(material.shader.name.Equals(fightManager.defaultShader.name))
					material.color = silhouetteColor;
			}
		}
		
		Transform mouthTransform = head.transform.Find( "mesh_mouth" );
		if( mouthTransform != null )
		{
			mouthTransform.gameObject.SetActive(!silhouette);
		}	
	}
	
	/// <summary>
	/// Shows one frame of a six-column strip by moving the UV window on every material whose name
	/// starts with smile. The window is one sixth wide plus 0.01 on each side: for Idle (4) the
	/// offset is 4/6 - 0.01 ≈ 0.657 and the scale 1/6 + 0.02 ≈ 0.187.
	/// </summary>
	public void SetMouth( Mouths p_eMouth )
	{
		if( hasMouth )
		{
			if( currMouth != p_eMouth )
			{
				currMouth = p_eMouth;
				int iActualMouth = ( int) p_eMouth;
				Transform mouthTransform = head.transform.Find( "mesh_mouth" );
				if( mouthTransform )
				{
					Renderer mouthRenderer = mouthTransform.gameObject.GetComponent<Renderer>();
					const float offsetAmount = 0.01f;
					const float scaleAmount = 1.0f/6.0f;
				
					for(int iMat = 0; iMat < mouthRenderer.materials.Length; ++iMat ) 
					{
						if( mouthRenderer.materials[iMat].name.StartsWith( "smile" ) )
						{
							mouthRenderer.materials[iMat].mainTextureOffset = 
											( new Vector2( iActualMouth * scaleAmount - offsetAmount, 0.0f ));
							mouthRenderer.materials[iMat].mainTextureScale = 
											( new Vector2( scaleAmount + offsetAmount * 2, 1.0f ));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Picks a random attack from 1 to 12, always 1 for ninjas, using the first three decimal
	/// digits of Random.value modulo 12: 0.4567 gives 456 % 12 = 0, so Attack1. When p_bForce is
	/// set, all current and queued animations are dropped first.
	/// </summary>
	public void Attack( FightManager.Characters p_eTarget, bool p_bForce = false )
	{
		target = p_eTarget;
		int numAttacks = 1;
		for( int iAttack = 0; iAttack < numAttacks; ++iAttack )
		{
			// choose a random attack
			int attackNum = isNinja? 1 : ( (int) ( Random.value * 1000.0f ) ) % MAX_NUM_ATTACKS + 1;
			if( p_bForce )
			{
				ForceAnim( "Attack" + attackNum );
				p_bForce = false;
			}
			else
			{
				QueueAnim( "Attack" + attackNum );
			}
		}
	}
	
	/// <summary>
	/// ForceAnim clears everything and starts Dashing, then DashEndAttack's bool is set at once as
	/// well, so both sit in playingAnimations together.
	/// </summary>
	public void DashAttack( FightManager.Characters p_eTarget )
	{
		target = p_eTarget;
		ForceAnim( "Dashing" );
		PlayAnim( "DashEndAttack" );
	}
	
	/// <summary>
	/// Same digit-modulo pick as Attack over four taunts, always queued so it never cuts into a
	/// running animation.
	/// </summary>
	public void Taunt( )
	{
		int attackNum = ( (int) ( Random.value * 1000.0f ) ) % MAX_NUM_TAUNTS + 1;
		QueueAnim( "Taunt" + attackNum );
	}
	
	/// <summary>
	/// Places the character at FightManager.FALLING_HEIGHT with zero velocity and forces the Fall
	/// animation; Update then applies gravity until STANDING_HEIGHT and clears Fall.
	/// </summary>
	public void Enter( )
	{
		Vector3 newPos = transform.localPosition;
		moveSpeed = Vector3.zero;
		newPos.y = FightManager.FALLING_HEIGHT;
		transform.localPosition = newPos;
		ForceAnim( "Fall" );	
		isFalling = true;
		isShowing = true;
	}
	
	/// <summary>
	/// Also checks playingAnimations, so an attack counts from the moment its bool is set, before
	/// the Animator has entered the tagged state.
	/// </summary>
	public bool IsAttacking( )
	{
		if( modelAnimator )
		{
			AnimatorStateInfo stateInfo = modelAnimator.GetCurrentAnimatorStateInfo( 0 );
			bool isPlayingAttack = false;
			foreach( string anim in playingAnimations )
			{
				if( anim.StartsWith( "Attack" ) || anim.StartsWith( "FinishingAttack" ) )
				{
					isPlayingAttack = true;
					break;
				}
			}
			return stateInfo.IsTag( "Attack" ) || stateInfo.IsTag( "FinishingAttack" )
					|| isPlayingAttack;
		}
		return false;
	}
	
	/// <summary>
	/// Idle means an Idle-tagged state with no transition under way, nothing queued, and neither
	/// switching nor falling; without an Animator it is false.
	/// </summary>
	public bool IsIdle( )
	{
		if( modelAnimator )
		{
			AnimatorStateInfo		stateInfo = modelAnimator.GetCurrentAnimatorStateInfo( 0 );
			AnimatorTransitionInfo	transitionInfo = modelAnimator.GetAnimatorTransitionInfo( 0 );
			return stateInfo.IsTag( "Idle" ) && transitionInfo.normalizedTime == 0.0f
					&& queuedAnimations.Count == 0 && !isSwitching
					&& !isFalling;
		}
		
		return false;
	}
	
	public bool IsHit( )
	{
		if( modelAnimator )
		{
			AnimatorStateInfo	stateInfo = modelAnimator.GetCurrentAnimatorStateInfo( 0 );
			return stateInfo.IsTag( "Hit" ) || stateInfo.IsTag( "KO" );
		}
		
		return false;
	}
	public bool IsSmokeBombing()
	{
		if( modelAnimator )
		{
			return modelAnimator.GetCurrentAnimatorStateInfo( 0 ).IsTag( "SmokeBomb" ) || modelAnimator.GetBool( "SmokeBomb" );
		}
		return false;
	}
	/// <summary>
	/// Matches either a state tag or a bool parameter of the same name, so a requested state counts
	/// before the Animator reaches it.
	/// </summary>
	public bool IsState( string p_strState)
	{
		if( modelAnimator )
		{
			return modelAnimator.GetCurrentAnimatorStateInfo( 0 ).IsTag( p_strState ) || modelAnimator.GetBool( p_strState );
		}
		return false;
	}
	
	/// <summary>
	/// Picks finishing attack 1 to 3 (the int upper bound of Random.Range is exclusive), starts the
	/// flash and charge-up sound, and forces the animation. Attack 3 always uses screenshot point
	/// 1, the others a random point from 1 to 3.
	/// </summary>
	public int FinishHim( FightManager.Characters p_eTarget )
	{
		target = p_eTarget;
		int attackNum = UnityEngine.Random.Range(1, MAX_NUM_FINISHING + 1);
		Flash( );
		
		( ManagerBase<FightManager>.GetInstance() as FightManager ).PlayAudio( "Battle/sfx_attack_charge_up",
			transform.localPosition, 1.0f );
		if(attackNum == 3)
		{
			finishingScreenshotPoint = 1;
		}
		else
			finishingScreenshotPoint = UnityEngine.Random.Range(1, 4);
		ForceAnim( "FinishingAttack" + attackNum );
		
		return attackNum;
	}
	
	/// <summary>
	/// Clears the body bools of everything marked playing and empties both lists; head Animator
	/// bools are not touched, and without a body Animator nothing is cleared.
	/// </summary>
	public void ResetAnims( )
	{
		if( modelAnimator )
		{
			foreach( string anim in playingAnimations )
			{
				modelAnimator.SetBool( anim, false );
			}
			playingAnimations.Clear();
			queuedAnimations.Clear();
		}
	}
	
	
	// force playing an animation
	public void ForceAnim( string p_sAnimName )
	{
		// Everything playing or queued is dropped before the new animation starts.
		ResetAnims();
		PlayAnim(p_sAnimName);
	}
	
	// play an the animation.
	public void PlayAnim( string p_sAnimName )
	{
		//setting
		if( modelAnimator != null )
			modelAnimator.SetBool(p_sAnimName, true );
		// The head Animator gets the same bool so head clips play along with the body. The name is
		// added to playingAnimations even without an Animator, and duplicates are kept.
		if( headAnimator != null )
			headAnimator.SetBool(p_sAnimName, true );
		
		//adding it to playing list.
		playingAnimations.Add ( p_sAnimName );
		// Any started animation restarts the taunt countdown.
		tauntTime = 0.0f;
	}
	
	// set animation mode ( non - animation )
	public void SetAnimMode(string p_sAnimName, bool p_bOn )
	{
		// Sets a body Animator bool without touching the lists, so Update never clears it and the
		// caller must turn it off.
		if( modelAnimator != null )
		{
			modelAnimator.SetBool(p_sAnimName, p_bOn);	
		}	
	}
	
	/// <summary>
	/// Without a body Animator the request is dropped.
	/// </summary>
	public void QueueAnim( string p_sAnimName )
	{
		// if current animation is idle. play the animaion.
		// other wise queue it .
		if( modelAnimator )
		{
			AnimatorStateInfo	stateInfo = modelAnimator.GetCurrentAnimatorStateInfo( 0 );
			// Plays at once only when nothing is queued or playing, the state is Idle-tagged and
			// no delay is pending; otherwise Update starts it later.
			if( queuedAnimations.Count == 0 && playingAnimations.Count == 0 && (stateInfo.IsTag( "Idle" )) && delayTime <= 0.0f)
			{
				PlayAnim( p_sAnimName );
			}
			else
			{
				queuedAnimations.Add( p_sAnimName );
			}
		}
	}
	
	/// <summary>
	/// Clears the bool on both Animators and removes the first queued copy of the name;
	/// playingAnimations keeps it, so Update still waits for its state.
	/// </summary>
	public void StopAnim( string p_sAnimName )
	{
		// forece it.
		if(modelAnimator != null)
		{
			modelAnimator.SetBool( p_sAnimName, false );
		}
		if(headAnimator != null)
		{
			headAnimator.SetBool( p_sAnimName, false );
		}
		if( queuedAnimations.Contains ( p_sAnimName ))
			queuedAnimations.Remove ( p_sAnimName );
	}
	
	/// <summary>
	/// Picks a spawn point: a fixed point for blocks, otherwise the neck, upper spine or right knee
	/// bone for high, medium and low hits; with no body it stays at the origin. The effect is then
	/// pulled one unit toward the main camera so it draws in front of the model, for example 9
	/// units from a camera 10 units away, while the unshifted point is returned.
	/// </summary>
	public Vector3 TriggerParticle( ParticlePositions p_eParticlePosition, bool p_bBlock )
	{
		Vector3 posToSpawn = Vector3.zero;
		if( body )
		{
			if( p_bBlock )
			{
				// Block positions ignore p_eParticlePosition.
				posToSpawn = new Vector3( -0.7f, 0.9545f, 0.0f );
			}
			else if( p_eParticlePosition == ParticlePositions.PP_High )
			{
				Transform neck = body.transform.Find( "Root/Pelvis/Spine1/Spine2/Neck1/Neck2" );
					posToSpawn = neck.position;
			}
			else if( p_eParticlePosition == ParticlePositions.PP_Medium )
			{
				Transform hip = body.transform.Find( "Root/Pelvis/Spine1/Spine2" );
					posToSpawn = hip.position;
			}
			else if( p_eParticlePosition == ParticlePositions.PP_Low )
			{
				Transform knee = body.transform.Find( "Root/Pelvis/R_Hip/R_Knee" );
				posToSpawn = knee.position;
			}
		}
		
		Vector3 originalPos = posToSpawn;
		
		Vector3 camLook = Camera.main.transform.position - posToSpawn;
		camLook.Normalize();
		posToSpawn += camLook;
		
		if( p_bBlock )
		{	
			blockInstance.transform.localPosition = posToSpawn;
			blockInstance.Play();
		}
		else
		{
			powInstance.transform.localPosition = posToSpawn;
			powInstance.Play();
		}
		
		return originalPos;
	}
	
		
	/// <summary>
	/// Same one-unit pull toward the camera for an arbitrary point, always using the hit effect.
	/// </summary>
	public void TriggerParticle( Vector3 p_vPos )
	{
		Vector3 camLook = Camera.main.transform.position - p_vPos;
		camLook.Normalize();
		p_vPos += camLook;
		
		powInstance.transform.localPosition = p_vPos;
		powInstance.Play();
	}
	
	/// <summary>
	/// Uses deferred Destroy and resets the types to AT_None, so the next LoadBody or LoadHead with
	/// any real type reloads.
	/// </summary>
	public void UnloadModels( )
	{
		if( head )
		{
			GameObject.Destroy( head );
			head = null;
			headType = AvatarTypes.AT_None;
		}
		if( body )
		{
			GameObject.Destroy( body );
			body = null;
			bodyType = AvatarTypes.AT_None;
		}
	}
	
	public void UnloadWeapon( )
	{
		if( weapon )
		{
			GameObject.Destroy( weapon );
			weapon = null;
			weaponType = WeaponTypes.WT_None;
		}
		if( weaponOther )
		{
			GameObject.Destroy( weaponOther );
			weaponOther = null;
			weaponType = WeaponTypes.WT_None;
		}
	}
	
	public void UnloadAccessory( )
	{
		// Only when an accessory exists is the type reset to None and the head shown again,
		// undoing the hiding done for the computer head.
		if( this.accessory )
		{
			GameObject.Destroy( this.accessory );
			this.accessory = null;
			accessoryType = AccessoryInfo.AccessoryType.None;
			
			if( head )
			{
				//show the head
				head.gameObject.SetActive( true );
			}
		}
	}
	
	/// <summary>
	/// With a body Animator, each frame reacts to curve changes, advances the animation queue,
	/// resets head clips, sets the mouth and moves or drops the character; the taunt timer and
	/// flash fade run in any case.
	/// </summary>
	void Update( )
	{
		if( modelAnimator )
		{
			AnimatorStateInfo stateInfo = modelAnimator.GetCurrentAnimatorStateInfo( 0 );
			
			// Only a rise in the integer part plays a sound, and a drop is just recorded. The
			// sound follows the state: a random whoosh 1 to 7 while attacking, a body fall 1 to 4
			// in KO, or the smoke sound while smoke bombing.
			int iCurrentAudio = ( int) modelAnimator.GetFloat( "SoundQueue" );
			if( currAudio != iCurrentAudio )
			{
				if( currAudio < iCurrentAudio )
				{
					//Play the audio clip
					if( IsAttacking() )
					{
						int  iSoundNum = UnityEngine.Random.Range( 1, 21 );
						int iWhoosh = UnityEngine.Random.Range( 1, 8 );
						
						ManagerBase<FightManager>.GetInstance().PlayAudio( "Battle/Whooshes/sfx_attack_whoosh_" + iWhoosh.ToString(),
							this.transform.localPosition, 1.0f );	
					}
					else if( stateInfo.IsTag( "KO" ) )
					{
						int bodyfall = UnityEngine.Random.Range( 1, 5 );
						ManagerBase<FightManager>.GetInstance().PlayAudio( "Battle/Falls/sfx_battle_bodyFallThud_" + bodyfall.ToString(),
							this.transform.localPosition, 1.0f );	
					}
					else if(IsSmokeBombing())
					{
						ManagerBase<FightManager>.GetInstance().PlayAudio( "Misc/sfx_misc_smokeBomb",
							this.transform.localPosition, 1.0f );
					}
				}
				currAudio = iCurrentAudio;
			}
			
			// currFinishing mirrors FinishingState only inside a FinishingAttack-tagged state and
			// keeps its last value elsewhere.
			if(stateInfo.IsTag( "FinishingAttack" ))
			{
				int iCurrentFinishing = (int) modelAnimator.GetFloat( "FinishingState" );
				if(currFinishing != iCurrentFinishing)
				{
					currFinishing = iCurrentFinishing;
				}
			}
			

			
			// handle reaction group.
			float reactionMeter = modelAnimator.GetFloat( "ReactionMeter" );
			// The integer part is the reaction code. A new code fires only when the curve sits
			// exactly on a whole number, so values passed through between keys are ignored.
			int actualReactionMeter = (int) reactionMeter;
			reactionMeter -= actualReactionMeter;
				
			if( actualReactionMeter != currReactionMeter && reactionMeter == 0.0f )
			{
				currReactionMeter = actualReactionMeter;
				if( actualReactionMeter != 0 )
				{
					if( actualReactionMeter > 0 )
					{
						int reactionAmount = 0;
						
						// Positive codes are read by decimal digit, lowest non-zero first: ones is
						// a flinch, tens a hit or block (always hit for ninjas), hundreds a KO,
						// with 3 in the hundreds giving KOLow. The digit also sets the height: 1
						// high, 3 low, else medium. So 20 gives Hit or Block at medium, and 300
						// gives KOLow at low.
						ParticlePositions eParticlePosition = ParticlePositions.PP_Medium;
						string reaction = "";
						//Fetch the reaction and corresponding group
						if( currReactionMeter % 10 != 0 )
						{
							reactionAmount = currReactionMeter % 10;
							reaction = "Flinch";
						}
						else if( currReactionMeter / 10 % 10 != 0)
						{
							reactionAmount = currReactionMeter / 10 % 10;
							reaction = isNinja || UnityEngine.Random.value < 0.5f? "Hit" : "Block";
						}
						else
						{
							reactionAmount = currReactionMeter / 100 % 10;
							reaction = reactionAmount == 3? "KOLow" : "KOHigh";
						}
							
						//Fetch the particle position
						if(reactionAmount == 1)
						{
							eParticlePosition = ParticlePositions.PP_High;
						}
						else if(reactionAmount == 3)
						{
							eParticlePosition = ParticlePositions.PP_Low;
						}
						
						// The reaction is sent for the current target, not for this character.
						fightManager.TriggerReaction( reaction, target, eParticlePosition );
					}
					else if( actualReactionMeter == -2 )
					{
						// Code -2 spawns a smoke effect where this character stands.
						ManagerBase<FightManager>.GetInstance().PlayParticles( "pfx_smoke_01",
							this.transform.localPosition );
					}
					else if( actualReactionMeter == -1 )
					{
						// Code -1 lifts the character to FALLING_HEIGHT without setting isFalling,
						// so no gravity is applied to this lift.
						Vector3 newPos = transform.localPosition;
						newPos.y = FightManager.FALLING_HEIGHT;
						transform.localPosition = newPos;
					}
				}
			}

			// Builds the state path prefix that confirms a playing animation has started: Idle,
			// the weapon style name unless fists, Flipped when flipped, then a dot. Unflipped
			// fists match Taunt2 as Idle.Taunt2, and a flipped katana as
			// IdleSlashingFlipped.Taunt2.
			string weaponStyle = "Idle";
			if( currWeaponStyle != WeaponStyles.WS_Fisting )
			{
				weaponStyle += weaponStyleNames[(int) currWeaponStyle];
			}
			if( flipped )
			{
				weaponStyle += "Flipped";
			}	
			weaponStyle += ".";
			
			// In an idle state with nothing playing, a pending delay counts down first; after that
			// the oldest queued animation starts.
			if( stateInfo.IsTag( "Idle" ) && playingAnimations.Count == 0 )
			{
				if(delayTime > 0.0f)
				{
					delayTime -= Time.deltaTime;
				}
				else if( queuedAnimations.Count > 0 )
				{
					PlayAnim( queuedAnimations[ 0 ] );
					queuedAnimations.RemoveAt( 0 );
				}
			}
			else
			{
				// Each playing name whose state has been entered, by full path or by a tag equal
				// to the name, has its bool cleared so the Animator will not re-enter it, and
				// leaves the list. Walking backwards keeps RemoveAt from skipping entries. When
				// the last one goes, the next queued animation starts unless a delay is pending.
				for( int iAnim = playingAnimations.Count - 1; iAnim >= 0; --iAnim )
				{
					if( stateInfo.IsName( weaponStyle + playingAnimations[iAnim] )
						|| stateInfo.IsTag( playingAnimations[ iAnim ] ) )
					{
						modelAnimator.SetBool( playingAnimations[ iAnim ], false );						
						playingAnimations.RemoveAt( iAnim );
						
						if( playingAnimations.Count == 0 && queuedAnimations.Count > 0 )
						{
							if(delayTime > 0.0f)
							{
								delayTime -= Time.deltaTime;
							}
							else
							{
								PlayAnim( queuedAnimations[ 0 ] );
								queuedAnimations.RemoveAt( 0 );
							}
						}
					}
				}
			}
			
			// reset head animation
			
			for( int iAnim = 0; iAnim < headAnimationNames.Length; ++iAnim )
			{
				// Head clips are one-shot: once the head Animator is in Base.HeadHit or
				// Base.HeadFinishingAttack, the matching bool is cleared.
				if( headAnimator.GetCurrentAnimatorStateInfo(0).IsName( "Base.Head" + headAnimationNames[ iAnim ]))
				{
					headAnimator.SetBool( headAnimationNames[ iAnim ], false );
				}
			}
			
			// set mouth shape
			
			if( stateInfo.IsTag( "Idle" ) )
			{
				// The mouth follows the body state's tag, first match winning; states with none of
				// these tags keep the last mouth.
				SetMouth( Mouths.Idle );
			}
			else if( stateInfo.IsTag( "Attack" ) || stateInfo.IsTag( "FinishingAttack" ) )
			{
				SetMouth( Mouths.Attack );
			}
			else if( stateInfo.IsTag( "KO" ) )
			{
				SetMouth( Mouths.KnockOut);
			}
			else if( stateInfo.IsTag( "Hit" ) )
			{
				SetMouth( Mouths.Hit );
			}
			else if( stateInfo.IsTag( "Taunt" ) )
			{
				SetMouth( Mouths.Taunt );
			}
			else if( stateInfo.IsTag( "LevelUp" ) )
			{
				SetMouth( Mouths.LevelUp );
			}
			
			
			
			// do moving
			if( isMoving )
			{
				// moveSpeed is per second, so one frame's step is moveSpeed * deltaTime. The move snaps
				// to destPos when the remaining squared distance is under one squared step, so it
				// never overshoots.
				if( ( destPos - transform.localPosition ).sqrMagnitude < ( moveSpeed * Time.deltaTime ).sqrMagnitude )
				{
					transform.localPosition = destPos;
					isMoving = false;
				}
				else
				{
					transform.localPosition += moveSpeed * Time.deltaTime;
				}
			}
			else if( isFalling )
			{
				if( modelAnimator )
				{
					// Gravity is added to moveSpeed, then moveSpeed to the position, and the
					// position clamps to STANDING_HEIGHT on landing; a MoveTo in progress takes
					// priority over falling.
					Vector3 newPos = transform.localPosition;
					
					//apply gravity
					
					moveSpeed += FightManager.GRAVITY * Time.deltaTime;
					newPos += moveSpeed * Time.deltaTime;
					
					if( newPos.y <= FightManager.STANDING_HEIGHT ) 
					{
						newPos.y = FightManager.STANDING_HEIGHT;
						isFalling = false;
						modelAnimator.SetBool( "Fall", false );
					}
					transform.localPosition = newPos;
				}
			}
		}
		// Taunt only queues, so with no body Animator the timer just restarts.
		tauntTime += Time.deltaTime;
		if( tauntTime > tauntLimit)
		{
			NewTauntTime();
			tauntTime = 0.0f;
			Taunt();
		}
		// The flash fades linearly: 0.2 s left of 0.4 gives whiteness 0.5, and it is reset to
		// exactly 0 when the time runs out.
		if( flashTime > 0.0f)
		{
			flashTime -= Time.deltaTime;
			if( flashTime <= 0.0f )
			{
				// end flash
				SetShaderWhiteness( 0.0f );
			}
			else
			{
				SetShaderWhiteness( flashTime / maxFlashTime );
			}
		}
	}
	
	/// <summary>
	/// Steps forward through AvatarTypes and wraps from AT_NinjaGame2 back to AT_None;
	/// PreviousAvatar is its inverse, so AT_None steps back to AT_NinjaGame2.
	/// </summary>
	static public AvatarTypes NextAvatar( AvatarTypes p_eType )
	{
		AvatarTypes nextAvatar = (AvatarTypes) ( (int) p_eType + 1 );
		if( nextAvatar > AvatarTypes.AT_NinjaGame2 )
		{
			nextAvatar = AvatarTypes.AT_None;
		}
		
		return nextAvatar;
	}
	
	static public AvatarTypes PreviousAvatar( AvatarTypes p_eType )
	{
		AvatarTypes previousAvatar;
		if( p_eType == AvatarTypes.AT_None)
		{
			previousAvatar = AvatarTypes.AT_NinjaGame2;
		}
		else
		{
			previousAvatar = (AvatarTypes) ( (int) p_eType - 1 );
		}
		
		return previousAvatar;
	}
	
	public void MoveTo( Vector3 p_vPos, float p_fTime )
	{
		// A zero time jumps at once and leaves isMoving as it was. Otherwise the velocity is
		// distance over time, so moving (2,0,0) in 0.5 s sets moveSpeed to (4,0,0) per second, and
		// Update stops exactly at p_vPos.
		if( p_fTime == 0.0f)
		{
			transform.localPosition = p_vPos;
		}
		else
		{
			Vector3 distance = p_vPos - transform.localPosition;
			//should adjust moving speed
			moveSpeed = distance / p_fTime;
			isMoving = true;
			destPos = p_vPos;
		}
	}
	public void NewTauntTime()
	{
		// Random.Range with floats includes both ends, so the next taunt comes 30 to 90 s after
		// the last animation started.
		tauntLimit = Random.Range(30.0f, 90.0f);
	}
	
	public float GetHeight( )
	{
		float height = 0.0f;
		if( bodyType != AvatarTypes.AT_None )
		{
			// The head's local height only counts when a body is loaded. The extra head height
			// comes from headHeights indexed by the head type; types past its end add none.
			height = head.transform.localPosition.y;
		}
		
		float headHeight = 0.0f;
		if( headType != AvatarTypes.AT_None && (int)headType < headHeights.Length )
		{
			headHeight = headHeights[(int)headType];
		}
		
		return height + headHeight;
	}
	
	public void Flash( )
	{
		// Starts the 0.4 s white fade handled at the end of Update; calling it again restarts from
		// full whiteness.
		flashTime = maxFlashTime;
	}
	
	public void PlayHitSounds(string p_strSoundName)
	{
		// Names starting with KO and all other non-block names play a random hit sound 1 to 8;
		// names starting with Block play nothing.
		if(p_strSoundName.StartsWith("KO"))
		{
			int soundNum = UnityEngine.Random.Range( 1, 9 );
			ManagerBase<FightManager>.GetInstance().PlayAudio( "Battle/Hits/sfx_battle_hit_" + soundNum.ToString(),
				this.transform.localPosition, 1.0f );	
		}
		else if(!p_strSoundName.StartsWith("Block"))
		{
			int iSoundNum = UnityEngine.Random.Range( 1, 9 );
			int iSoundNum_2 = UnityEngine.Random.Range( 1, 9 );
			
			ManagerBase<FightManager>.GetInstance().PlayAudio( "Battle/Hits/sfx_battle_hit_" + iSoundNum_2.ToString(),
				this.transform.localPosition, 1.0f );	
		}
	}
}
