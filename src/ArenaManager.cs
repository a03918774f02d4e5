/*
 * Singleton that keeps at most one arena instance in the scene. LoadArena destroys the current
 * instance, instantiates the Resources prefab named for the requested arena, and applies its
 * ArenaSettings if it has one.
 */
using UnityEngine;

public class ArenaManager : ManagerBase<ArenaManager> 
{
	private GameObject arena;
	private ArenaSettings setting;

	private Arenas currentArena = Arenas.None;
	/// <summary>
	/// This array is indexed by the cast Arenas value, so its order must match the enum. None and
	/// NumOfArenas map to empty names.
	/// </summary>
	private string[] arenaNames = { string.Empty, "arena_dojo", "zen_garden", "ring_test2", "Alley-3", string.Empty };

	public enum Arenas
	{
		None,
		Dojo,
		ZenGarden,
		WrestlingRing,
		AlleyWay,
		NumOfArenas
	}

	#region MonoBehaviour messages

	// Use this for initialization
	void Start() 
	{

	}

	public void LoadArena(Arenas p_eArena)
	{
		// Asking for the arena that is already loaded does nothing, so repeated calls never reload
		// it.
		if (p_eArena != currentArena)
		{
			if (arena != null)
			{
				Destroy(arena);
				arena = null;
			}
			
			currentArena = p_eArena;
			
			int arenaCasted = (int)currentArena;
			
			Debug.Log("loading arena " + p_eArena + " " + arenaNames[arenaCasted]);
			
			arena = (GameObject) Instantiate(Resources.Load (arenaNames[arenaCasted], typeof(GameObject)));

			arena.transform.localRotation = Quaternion.identity;
			
			if (arena.GetComponent<ArenaSettings>())
			{
				setting = arena.GetComponent<ArenaSettings>();
				setting.Apply();
			}
		}
	}
	
	// Update is called once per frame
	void Update() 
	{

	}

	#endregion

	public Arenas GetCurrentArena()
	{
		return currentArena;
	}

}
