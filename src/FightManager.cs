/*
 * Runs the fight scene's characters in an actors array indexed by the Characters enum (player 0,
 * opponent 1, ninjas 2 and 3), each spawned from CharacterPrefab with a body, head and accessory.
 * Start builds the accessoryInfo table in AccessoryType order, then overrides per-body offsets,
 * rotations and scales from the tab-separated "characterData" text resource. Hit reactions go
 * through TriggerReaction to the MainGameScreen, which Update looks up by name until found.
 * Particles and sounds are loaded from Resources by name; one-shot particle instances are kept in
 * oneTimeParticles and destroyed by Update once they stop.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class FightManager : ManagerBase<FightManager>
{


	#region data

	// extensive set of vectors
	public static readonly float STANDING_HEIGHT	= 0.02f;
	public static readonly float FALLING_HEIGHT	= 10.0f;
	public static readonly Vector3 GRAVITY			= new Vector3( 0.0f, -12.0f, 0.0f );
	
	/// <summary>
	/// Standing spots use STANDING_HEIGHT as y, while the *_START spots sit at y 5; ninjas are
	/// placed at z -2.4, player and opponent at z 1.
	/// </summary>
	public static readonly Vector3 PLAYER_CHATFU_POSITION	= new Vector3(   3.0f, STANDING_HEIGHT,  1.0f );
	public static readonly Vector3 PLAYER_NINJAS			= new Vector3(   0.0f, STANDING_HEIGHT, -2.4f );
	public static readonly Vector3 OPPONENT_CHATFU			= new Vector3( -1.0f, STANDING_HEIGHT,  1.0f );
	public static readonly Vector3 OPPONENT_START			= new Vector3( -1.0f, 5.0f,  1.0f );
	public static readonly Vector3 NINJA0_START				= new Vector3(  4.1f, 5.0f, -2.4f );
	public static readonly Vector3 NINJA1_START				= new Vector3( -4.1f, 5.0f, -2.4f );
	public static readonly Vector3 BONUS_POSITION			= new Vector3(   0.0f, STANDING_HEIGHT,  1.0f );
	
	////////////////////////////////////////////////
	#region enum stuff
	public enum Characters
	{
		/// <summary>
		/// Values double as indices into actors, and C_NumOfActors (4) is the count, so actors
		/// needs at least four slots before LoadNinjas writes slot 3.
		/// </summary>
		C_Player,
		C_Opponent,
		C_Ninja0,
		C_Ninja1,
		C_NumOfActors
	}
	
	
	#endregion
	////////////////////
	
	[SerializeField]
	private MusicManager musicManager;
	
	protected Animator opponentAnimator;
	
	private bool playersInitted = false;

	/// <summary>
	/// Slots may be null or hold destroyed objects, which is why callers test them with Unity's
	/// bool conversion before use.
	/// </summary>
	public CharacterScript[] actors;
	
	/// <summary>
	/// Indexed by (int)AccessoryInfo.AccessoryType and rebuilt in Start.
	/// </summary>
	public AccessoryInfo[] accessoryInfo;
	
	[SerializeField]
	private GameObject CharacterPrefab;
	#endregion
	
	#region HD Anim stuff
	/// <summary>
	/// Stays null until an object named "MainGame" exists; while null, TriggerReaction still
	/// animates but skips OnHit.
	/// </summary>
	private MainGameScreen mgs;
		
	public Shader	defaultShader;
	public Texture	toonRamping;
	
	public Color	outlineColor;
	public float	outlineWidth;
	
	public Shader	whiteShader;
	#endregion
	
	/// <summary>
	/// Same slot as GetPlayer (C_Player).
	/// </summary>
	public CharacterScript player { get { return actors[0]; } }
	
	#region Unity methods
	void Start()
	{	
		// Must ensure this list is order as per the enum AccessoryInfo.AccessoryType
		// to allow using the enum as an index
		accessoryInfo = new AccessoryInfo[]
		{
			new AccessoryInfo(AccessoryInfo.AccessoryType.None,            string.Empty, string.Empty, Vector3.one, Vector3.zero,		Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.TopHat,          "topHat",     "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.Aviators,		   "aviatorGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.CowboyHat,       "cowboyHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.ConstructionHat, "constructionHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.TruckerHat,      "truckerHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.FezHat,   	   "fezHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.FeatherHat,      "featherHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.PandaHat,        "pandaHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.PoliceHat,       "policeHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.SailorHat,    "sailorHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.WizardHat,       "wizardHat", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.52f, 0.00f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.PotterGlasses,    "harryPotterGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.GagaGlasses,     "ladyGagaGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.KanyeGlasses,    "kanyeGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.DisguiseGlasses, "disguiseGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.CyclopsGlasses,  "cyclopsGlasses", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2/Head", Vector3.one, new Vector3( 0.0f, 0.25f, 0.31f), Quaternion.identity),
			new AccessoryInfo(AccessoryInfo.AccessoryType.ComputerHead,    "computerHead", "Root/Pelvis/Spine1/Spine2/Neck1/Neck2", Vector3.one, Vector3.zero, Quaternion.identity),
		};
		
		// Must follow the table build, because the loader writes into existing entries by index.
		LoadAccessoryData();
		
		// Stopped here so the shared level-up effect only plays when LevelUp calls Play.
		levelUpParticles.Stop();
	}
	
	/// <summary>
	/// Each line needs at least five tab-separated columns: body type name, accessory name, offset,
	/// Euler rotation in degrees, scale; shorter lines are skipped. A missing resource leaves txt
	/// null, so the StringReader line throws.
	/// </summary>
	public void LoadAccessoryData()
	{
		TextAsset txt = Resources.Load("characterData") as TextAsset;
		StringReader sr = new StringReader( txt.text );
		
		string line = null;
		do
		{
			line = sr.ReadLine();
			
			if( line != null )
			{
				string[] values = line.Split( '\t' );
				
				if( values.Length >= 5 )
				{
					// Enum.Parse throws on an unknown name but accepts a numeric string such as
					// "99", which the IsDefined check below then filters out.
					CharacterScript.AvatarTypes eBodyType = (CharacterScript.AvatarTypes) System.Enum.Parse(typeof(CharacterScript.AvatarTypes), values[ 0 ]);
					AccessoryInfo.AccessoryType eAccessory = (AccessoryInfo.AccessoryType) System.Enum.Parse(typeof(AccessoryInfo.AccessoryType), values[ 1 ]);
					
					// Unparsable columns fall back to zero offset, zero rotation and unit scale
					// rather than skipping the line.
					Vector3 vOffset	    = Vector3FromString( values[ 2 ], Vector3.zero );
					Vector3 vRotation   = Vector3FromString( values[ 3 ], Vector3.zero );
					Vector3 vScale	    = Vector3FromString( values[ 4 ], Vector3.one );
					
					if( System.Enum.IsDefined( typeof(CharacterScript.AvatarTypes), eBodyType ) && 
					    System.Enum.IsDefined( typeof(AccessoryInfo.AccessoryType), eAccessory ) )
					{
						// Overrides are stored per body type, so one line changes the accessory
						// only for that avatar.
						accessoryInfo[ (int) eAccessory ].OverrideOffset( eBodyType, vOffset );
						accessoryInfo[ (int) eAccessory ].OverrideScale( eBodyType, vScale );
						accessoryInfo[ (int) eAccessory ].OverrideQuaternion( eBodyType, Quaternion.Euler( vRotation ) );
					}
				}
			}
			
		} while( line != null );
	}
	
	/// <summary>
	/// Strips whitespace and then parentheses, splits on commas and parses the first three parts,
	/// so "(1.5, 0, -2)" gives (1.5, 0, -2); fewer than three parts or any parse failure returns
	/// p_vDefault, and parts past the third are ignored.
	/// </summary>
	Vector3 Vector3FromString( string p_strText, Vector3 p_vDefault )
	{
		string strTrimmedText = p_strText.Trim();
		strTrimmedText = strTrimmedText.Trim( new char[] { '(', ')' } );
		string[] fComponents = strTrimmedText.Split( new char[] { ',' } );
		
		for( int i = 0; i < fComponents.Length; ++i )
			fComponents[ i ] = fComponents[ i ].Trim();
		
		float fX, fY, fZ;
		
		if( fComponents.Length >= 3 &&
		    float.TryParse( fComponents[ 0 ], out fX ) && 
		    float.TryParse( fComponents[ 1 ], out fY ) && 
		    float.TryParse( fComponents[ 2 ], out fZ ) )
		{
			return new Vector3( fX, fY, fZ );
		}
		
		return p_vDefault;
	}
	
	/// <summary>
	/// playersInitted makes only the first call reach InitPlayer; later calls do nothing.
	/// </summary>
	public void InitFighters()
	{
		if( !playersInitted )
		{
			playersInitted = true;
			
			InitPlayer();
		}
	}
	
	public CharacterScript GetPlayer()
	{
		return actors[0];
	}
	
	public CharacterScript GetOpponent()
	{
		return actors[1];
	}
	
	/// <summary>
	/// Only logs a warning; slot 0 is filled by InitPlayerFromMainMenu or the two-argument
	/// overload.
	/// </summary>
	public void InitPlayer()
	{
		Debug.LogWarning("++++++++++++++++++FightManager.InitPlayer() is empty");
	}

	public void InitPlayerFromMainMenu()
	{	
		// Instantiated at the origin, then given its local position, so the player stands at
		// PLAYER_CHATFU_POSITION (3, 0.02, 1).
		GameObject go = (GameObject)Object.Instantiate(CharacterPrefab, Vector3.zero, Quaternion.identity);
		CharacterScript cs = go.GetComponent<CharacterScript>();
		cs.transform.localPosition = PLAYER_CHATFU_POSITION;
		cs.isShowing = true;
		cs.transform.localScale = new Vector3(1,1,1);
		cs.LoadBody( CharacterScript.AvatarTypes.AT_KungFuMale );
		cs.LoadHead( CharacterScript.AvatarTypes.AT_KungFuMale );
		cs.name = "The_Player";
		cs.flipped = true;
		// Overwrites slot 0 without destroying whatever was there.
		actors[0] = cs;
		
		// The accessory is loaded after the body and head, which it attaches to.
		cs.LoadAccessory( AccessoryInfo.AccessoryType.WizardHat );

	}
	
	/// <summary>
	/// Same setup as InitPlayerFromMainMenu, but with the body type (also used for the head) and
	/// the accessory chosen by the caller.
	/// </summary>
	void InitPlayer( CharacterScript.AvatarTypes p_eBody, AccessoryInfo.AccessoryType p_eAccessory )
	{
		Debug.Log( "++++++++++++++++++++++++FightManager.InitPlayer(with params)" );
		GameObject go = (GameObject)Object.Instantiate(CharacterPrefab, Vector3.zero, Quaternion.identity);
		CharacterScript cs = go.GetComponent<CharacterScript>();
		cs.transform.localPosition = PLAYER_CHATFU_POSITION;
		cs.isShowing = true;
		cs.transform.localScale = new Vector3(1,1,1);
		cs.LoadBody( p_eBody );
		cs.LoadHead( p_eBody );
		cs.name = "Player Character";
		cs.flipped = true;
		actors[0] = cs;
		
		cs.LoadAccessory( p_eAccessory );
	}
	
	void Update()
	{
		// Searching by name each frame until found lets the manager start before the main game
		// screen exists.
		if( mgs == null )
		{
			GameObject goMGS = GameObject.Find( "MainGame" );
			
			if( goMGS != null )
			{
				mgs = goMGS.GetComponent< MainGameScreen >();
			}
		}
		
		// Walks backwards so RemoveAt does not shift unvisited entries; a system is destroyed with
		// its GameObject once IsAlive reports it finished.
		for( int i = oneTimeParticles.Count - 1; i >= 0; --i )
		{
			if( !oneTimeParticles[ i ].IsAlive() )
			{
				ParticleSystem	toDestroy = oneTimeParticles[ i ];
				
				oneTimeParticles.RemoveAt( i );
				
				Destroy( toDestroy.gameObject );
			}
		}
	}
	#endregion
	
	#region gameplay
	/// <summary>
	/// No attack is made when slot 0 is empty or destroyed.
	/// </summary>
	public void PlayerAttack()
	{
		if( actors[ 0 ] )
			actors[ 0 ].Attack( FightManager.Characters.C_Opponent, false );
	}
	
	/// <summary>
	/// Returns 0 without effects when there is no player; otherwise plays two one-shot effects at
	/// the player's position and returns FinishHim's result.
	/// </summary>
	public int PlayerWin()
	{
		if( !actors[ 0 ])
			return 0;
		
		PlayParticles( "pfx_powerUp_rays", actors[0].transform.localPosition);
		PlayParticles( "pfx_powerUp_smoke", actors[0].transform.localPosition);
		
		return actors[0].FinishHim( FightManager.Characters.C_Opponent );
	}
	
	/// <summary>
	/// The enum value indexes actors directly. Animation names beginning "Block" pass the blocking
	/// flag to TriggerParticle and skip OnHit; names beginning "KO" set OnHit's finish flag.
	/// </summary>
	public void TriggerReaction( string p_sAnimName, FightManager.Characters p_eCharacter, CharacterScript.ParticlePositions p_eParticlePosition )
	{
		CharacterScript	cs = actors[ (int) p_eCharacter ];
		
		if( cs != null )
		{
			cs.ForceAnim( p_sAnimName );
			
			cs.PlayHitSounds( p_sAnimName );
			
			bool	bIsBlocking = p_sAnimName.StartsWith( "Block" );
			
			Vector3 vPos = cs.TriggerParticle( p_eParticlePosition, bIsBlocking );
			
			if( !bIsBlocking && mgs != null )
			{
				mgs.OnHit( p_eCharacter, vPos, p_sAnimName.StartsWith("KO") );
			}
		}
	}
	
	/// <summary>
	/// With a negative speed the clip time is first set to its length, so it runs from the end back
	/// to the start; Camera.main must have an Animation holding the named clip.
	/// </summary>
	public void PlayCameraAnimation( string p_sAnimName, float p_fSpeed = 1.0f )
	{
		Camera.main.GetComponent< Animation >()[ p_sAnimName ].speed = p_fSpeed;
		
		if( p_fSpeed < 0.0f )
			Camera.main.GetComponent< Animation >()[ p_sAnimName ].time = Camera.main.GetComponent< Animation >()[ p_sAnimName ].length;
		
		Camera.main.GetComponent< Animation >().Play( p_sAnimName );
	}
	
	public void ShouldShowOpponent( bool p_bShowOpponent )
	{
		if( actors[ 1 ] )
		{
			actors[ 1 ].gameObject.SetActive( p_bShowOpponent );
		}
	}
	
#endregion
	
	////
	#region Special methods
	public void MovePlayerTo( Vector3 position, float time )
	{
		// Unlike PlayerAttack there is no check on slot 0 here.
		actors[0].MoveTo( position, time );
	}
	
	/// <summary>
	/// Two ninjas are spawned at y 5 on either side (x 4.1 and -4.1), with different body and head
	/// types and opposite flipped values, and stored in slots 2 and 3.
	/// </summary>
	public void LoadNinjas()
	{
		GameObject go = (GameObject)Object.Instantiate(CharacterPrefab, Vector3.zero, Quaternion.identity);
		CharacterScript cs = go.GetComponent<CharacterScript>();
		cs.transform.localPosition = NINJA0_START;
		cs.transform.localScale = new Vector3(1,1,1);
		cs.LoadBody( CharacterScript.AvatarTypes.AT_NinjaGame );
		cs.LoadHead( CharacterScript.AvatarTypes.AT_NinjaMale );
		cs.name = "Ninja0";
		cs.flipped = true;
		cs.isNinja = true;
		int index = (int)Characters.C_Ninja0;
		
		actors[index] = cs;
		

		go = (GameObject)Object.Instantiate(CharacterPrefab, Vector3.zero, Quaternion.identity);
		cs = go.GetComponent<CharacterScript>();
		cs.transform.localPosition =  NINJA1_START;
		cs.transform.localScale = new Vector3(1,1,1);
		cs.LoadBody( CharacterScript.AvatarTypes.AT_NinjaGame2 );
		cs.LoadHead( CharacterScript.AvatarTypes.AT_NinjaFemale );
		cs.name = "Ninja1";
		cs.flipped = false;
		cs.isNinja = true;
		index = (int)Characters.C_Ninja1;
		actors[index] = cs;
		
	}
	
	/// <summary>
	/// Destroys each ninja's GameObject and clears its slot; empty slots are passed over.
	/// </summary>
	public void UnloadNinjas()
	{
		if(actors[(int)Characters.C_Ninja0])
		{
			Destroy(actors[(int)Characters.C_Ninja0].gameObject);
			actors[(int)Characters.C_Ninja0] = null;
		}
		if(actors[(int)Characters.C_Ninja1])
		{
			Destroy(actors[(int)Characters.C_Ninja1].gameObject);
			actors[(int)Characters.C_Ninja1] = null;
		}
	}
	
	/// <summary>
	/// Moves the one shared level-up particle system to the player before playing it, so it appears
	/// wherever the player stands.
	/// </summary>
	public void LevelUp()
	{
		levelUpParticles.transform.localPosition = player.transform.localPosition;
		
		levelUpParticles.Play();
		
		levelingUp = true;
	}
	#endregion	
	
	
	
	
	private bool levelingUp = false;

	public ParticleSystem levelUpParticles;
	/// <summary>
	/// Filled by PlayParticles and drained by Update once each system stops.
	/// </summary>
	public List<ParticleSystem>  oneTimeParticles;
	
	/// <summary>
	/// Loads the prefab from "particles/" plus the name; a missing prefab does nothing, and only an
	/// instance with a ParticleSystem is played and tracked.
	/// </summary>
	public void PlayParticles(string p_strName, Vector3 p_vPos)
	{
		Object o = Resources.Load("particles/" + p_strName, typeof(GameObject));
		
		if(o != null)
		{
			GameObject go = (GameObject)Object.Instantiate(o, p_vPos, Quaternion.identity);
			ParticleSystem ps = go.GetComponent<ParticleSystem>();
			if( ps)
			{
				ps.Play();
				oneTimeParticles.Add(ps);
			}
		}
	}
	
	
	/// <summary>
	/// Nothing plays unless musicManager is assigned; the clip comes from "audio/" plus the file
	/// name, and PlayClipAtPoint plays it from a temporary source at p_vPos.
	/// </summary>
	public void PlayAudio(string p_strFileName, Vector3 p_vPos, float p_fVolume = 1.0f)
	{
		if( musicManager	)
		{
			AudioClip clip = (AudioClip) Resources.Load("audio/" + p_strFileName);
			
			if (clip)
				AudioSource.PlayClipAtPoint(clip, p_vPos, p_fVolume);
			else
				Debug.LogWarning("Failed to load audio clip " + p_strFileName );
		}
	}
}
