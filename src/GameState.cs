/*
 * Lists the game's four phases as integer values starting at zero.
 */
using UnityEngine;

public enum GameState
{
	GameInstruction = 0,
	FirstAnimation,
	GamePlay,
	HalfwayAnimation

};
