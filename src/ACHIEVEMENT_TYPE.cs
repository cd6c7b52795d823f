/*
 * Declares three plain enums: achievement kinds, game states and UI states. Only the game-state
 * list sets a value, putting NONE at -1 so numbering starts below zero.
 */
using UnityEngine;

public enum ACHIEVEMENT_TYPE {
	PLAYCOUNT,
	SCORE,
	ACCUM_SCORE,
	ACCUM_OBJECT
}

[System.Serializable]
public enum DRADAFEN_GameState {
	/// <summary>
	/// With NONE at -1, INIT is 0 and STATE_MAX is 7, the count of states from INIT to GAME_OVER.
	/// </summary>
	DRADAFEN_GameState_NONE = -1,
	DRADAFEN_GameState_INIT,
	DRADAFEN_GameState_INTRO,
	DRADAFEN_GameState_PROMOTION,
	DRADAFEN_GameState_TITLE,
	DRADAFEN_GameState_LOGIN,
	DRADAFEN_GameState_GAME_PLAYING,
	DRADAFEN_GameState_GAME_OVER,
	DRADAFEN_GameState_STATE_MAX
};
public enum DRADAFEN_UIState {
	DRADAFEN_UIState_Init,
	DRADAFEN_UIState_TitleUI,
	DRADAFEN_UIState_IngameUI,
	DRADAFEN_UIState_IngamePopupUI,
	DRADAFEN_UIState_ResultUI,
}
