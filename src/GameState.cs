/*
 * Game phases implicitly numbered 0 to 6, GameIdle first, GameOver last.
 */
using UnityEngine;

public enum GameState
{
	GameState_GameIdle,
	GameState_GameReady,
	GameState_GameStart,
	GameState_GamePlaying,
	GameState_GameEnding,
	GameState_GameEnd,
	GameState_GameOver,
}
