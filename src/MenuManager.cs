/*
 * Tracks the current and previous menu. setVisibleAnimated activates a widget and then asks iTween
 * to scale it up from zero.
 */
using UnityEngine;

public class MenuManager {

	public enum MenuState {MAIN_MENU, SELECTION_MENU, HUD_MENU, KNOCKOUT_MENU, TEAM_SELECTION_MENU, TOURNAMENT_MENU, VERSUS_MENU, STADIUM_SELECTION_MENU}

	public static MenuState state;
	public static MenuState previousState;

	public static void setVisibleAnimated(GameObject widget){
		widget.SetActive(true);
		iTween.ScaleFrom(widget,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f));
	}
}
