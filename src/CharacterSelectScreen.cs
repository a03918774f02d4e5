using UnityEngine;

public class CharacterSelectScreen : GenericGuiScreen 
{
	private FightManager fightManager = null;

	void Start() 
	{
	}

	void Awake() 
	{
		// Init runs in Awake so that sm is set before any Start method reads it.
		Init();
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
