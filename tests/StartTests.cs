using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void GameStatesSwitchesTheScreenThatGUIManagerDraws()
	{
		using (Play play = new Play())
		{
			play.Do("wait 0.5");
			Assert.Equal(GAME_STATE.TRIBUTE_SCREEN, GameStates.currentState);
			GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
			play.Do("wait 0.1");
			Assert.Equal(GAME_STATE.TRIBUTE_SCREEN, GameStates.previousState);
			Assert.Contains("TEX_SETTINGS", play.Screen);
		}
	}
}
