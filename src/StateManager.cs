/*
 * Each game state maps to a screen by its enum value. A state change hides the old screen, shows
 * the new one and clears all pickups.
 */
using UnityEngine;

public class StateManager : ManagerBase<StateManager> {

	// Use this for initialization
	void Start () {
    // currentGameState starts at GS_None (0), so this first call switches screens only if the
    // Loading slot holds a different screen from the None slot.
    SetCurrentState(GameState.GS_Loading);
	}

  public enum GameState
  {
    GS_None = 0,
    GS_Loading,
    GS_MainGame,
		GS_NumOfStates
  };

  private GameState currentGameState;
  /// <summary>
  /// One slot per state, three in all, indexed by the GameState value.
  /// </summary>
  public GenericGuiScreen[] screens = new GenericGuiScreen[(int)GameState.GS_NumOfStates];

  public GameState GetCurrentState()
  {
    return currentGameState;
  }

  public void SetCurrentState(GameState p_eGameState)
  {
    // No switch happens when the state is unchanged or both states map to the same screen object,
    // including both being null. A screen shared by two states is not hidden and reshown, and
    // pickups are kept.
    if (p_eGameState != currentGameState && screens[(int)p_eGameState] != screens[(int)currentGameState])
    {
      if (screens[(int)currentGameState] != null)
      {
        screens[(int)currentGameState].HideScreen();
      }

      if (screens[(int)p_eGameState] != null)
      {
        screens[(int)p_eGameState].ShowScreen();
      }

      // clear pickables
      if (PickupManager.GetInstance() != null) {
        PickupManager.GetInstance().ClearPickupables();
      }
    }

    // The state is recorded even when no screen switch happened.
    currentGameState = p_eGameState;
  }

  // gets the current screen
  public GenericGuiScreen GetCurrentScreen() {
    return screens[(int)currentGameState];
  }

	// Update is called once per frame
	void Update () {
	
	}
}
