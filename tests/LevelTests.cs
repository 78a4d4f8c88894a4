using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	[Fact]
	public void LevelStartResetsTheStateAndTheSoundPrefPausesAudio() {
		GameManager.ENEMIES_KILLED = 4;
		GameManager.ENEMIES_TO_BE_KILLED = 0;
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = true;
		PlayerPrefs.SetInt("SOUND", 0);
		Level.Hud(Level.Player(new Vector3(0f, 0f, 0f)));
		Engine.Step(Frame);
		Assert.Equal(0, GameManager.ENEMIES_KILLED);
		Assert.True(GameManager.ENEMIES_TO_BE_KILLED > 0);
		Assert.False(GameManager.GAME_OVER || GameManager.GAME_PAUSED);
		Assert.True(AudioListener.pause);

		Engine.Reset();
		Level.Hud(Level.Player(new Vector3(0f, 0f, 0f)));
		Engine.Step(Frame);
		Assert.False(AudioListener.pause);
	}
}
