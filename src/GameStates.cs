using System.Collections.Generic;

/// <summary>
/// The screens of the game: each GAME_STATE is bound to the method that draws it, and
/// GUIManager.OnGUI calls the current one on every GUI pass.
/// </summary>
public static class GameStates
{
	public delegate void StateHandler();

	private static Dictionary<GAME_STATE, StateHandler> states = new Dictionary<GAME_STATE, StateHandler>();

	public static GAME_STATE currentState = GAME_STATE.NONE;
	public static GAME_STATE previousState = GAME_STATE.NONE;
	// The handler of currentState; null while that state has none.
	public static StateHandler _currentState;

	public static void RegisterStates(GAME_STATE state, StateHandler handler)
	{
		states[state] = handler;
		if (state == currentState)
			_currentState = handler;
	}

	/// <summary>
	/// Switches the screen. Setting the current state again keeps previousState, so a popup that
	/// returns to the screen under it does not lose the way back.
	/// </summary>
	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		if (state != currentState)
		{
			previousState = currentState;
			currentState = state;
		}
		states.TryGetValue(state, out _currentState);
	}
}
