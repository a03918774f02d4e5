/*
 * Main menu screen holding a reference to the dojo game mode.
 */
using UnityEngine;

public class MainMenuScreen : GenericGuiScreen {
	public DojoGameMode dgm;
}
