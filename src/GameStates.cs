using UnityEngine;
using System.Collections.Generic;

//The game's screens: one method a GAME_STATE, registered by GameManager; GUIManager runs the current one each GUI pass
public static class GameStates
{
	public static GAME_STATE currentState = GAME_STATE.NONE;
	public static GAME_STATE previousState = GAME_STATE.NONE;

	private static Dictionary<GAME_STATE, CurrentState> states = new Dictionary<GAME_STATE, CurrentState>();

	public static void RegisterStates(GAME_STATE state, CurrentState stateFunction)
	{
		states[state] = stateFunction;
	}

	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;
	}

	//the current state's method (looked up on each call, so a state set before it is registered still runs once it is)
	public static CurrentState currentStateFunction
	{
		get
		{
			CurrentState stateFunction;
			states.TryGetValue(currentState, out stateFunction);
			return stateFunction;
		}
	}
}
