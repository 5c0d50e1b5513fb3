/*
 * Main-menu GUI singleton holding the menu state and passing a remove-ad request on to
 * OnCallRemoveAd subscribers.
 */
using UnityEngine;

public class GuiManagerMainMenu : UnitySingleton<GuiManagerMainMenu> {

	public enum MenuState { MainMenu, Quitting }

	public MenuState menuState;

	public static event System.Action OnCallRemoveAd;

	public void CallRemoveAd(){
		if(OnCallRemoveAd != null) OnCallRemoveAd();
	}
}
