/*
 * Tests level flow through shared engine statics: GameManager flags and counters, Time.timeScale,
 * AudioListener.pause, GUI.drawn, and the level requests that Loaded reads. Each test builds the
 * player and HUD or a hand-made GUI component, steps frames, and then checks those statics. The
 * first test shows that level start overwrites GameManager state. For that reason Dialog applies
 * its change only after the first frame and steps once more, so the started component reacts to
 * the change instead of resetting it.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene {

	[Fact]
	public void LevelStartResetsTheStateAndTheSoundPrefPausesAudio() {
		// These values are set before the HUD exists, and the first frame is expected to reset
		// every one of them; a SOUND pref of 0 is expected to pause audio.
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

		// The SOUND pref above was set without PlayerPrefs.Save, and this second run expects audio
		// not to be paused.
		Engine.Reset();
		Level.Hud(Level.Player(new Vector3(0f, 0f, 0f)));
		Engine.Step(Frame);
		Assert.False(AudioListener.pause);
	}

	// A new run with the HUD built and started, then brought to the dialog that set() causes.
	static T Dialog<T>(System.Func<T> build, System.Action set) {
		Engine.Reset();
		T gui = build();
		// This first frame runs level start; set() comes after it so that start does not reset the
		// changed state.
		Engine.Step(Frame);
		set();
		Engine.Step(Frame);
		return gui;
	}

	static GameGUI Hud() {
		return Level.Hud(Level.Player(new Vector3(0f, 0f, 0f)));
	}

	/// <summary>
	/// Fills each field of the last-level GUI that the tests below read or assert on.
	/// </summary>
	static GameGUiLast Last() {
		GameGUiLast gui = new GameObject("HUD").AddComponent<GameGUiLast>();
		gui.pauseDialog = new Texture2D();
		gui.missoncompleted = new Texture2D();
		gui.GameOverDialog = new Texture2D();
		gui.GamePlayControlls = new GameObject("GamePlayControlls");
		gui.loading = Level.Inactive("loading");
		gui.menuButtons = new GameObject("menuButtons");
		return gui;
	}

	[Fact]
	public void PauseButtonStopsTimeAndThePanelsButtonsUndoIt() {
		// Level 2 is recorded here so that Restart can be checked to ask for that same level.
		GameGUI gui = Dialog(Hud, () => Application.loadedLevel = 2);
		// A click at (40, 40) is expected to press the pause button: time stops, the pause panel
		// shows and the gameplay controls hide.
		Click(40f, 40f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameManager.GAME_PAUSED && gui.Pause_Panel.activeSelf);
		Assert.False(gui.GamePlayControlls.activeSelf);
		gui.Resume();
		Engine.Step(Frame);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameManager.GAME_PAUSED || gui.Pause_Panel.activeSelf);
		Assert.True(gui.GamePlayControlls.activeSelf);

		// At a non-zero scale of 0.5, the first escape leaves the scale unchanged and the second
		// sets it back to 1.
		Time.timeScale = 0.5f;
		Engine.Press("escape");
		Engine.Step(Frame);
		Assert.Equal(0.5f, Time.timeScale);
		Engine.Press("escape");
		Engine.Step(Frame);
		Assert.Equal(1f, Time.timeScale);

		gui.Restart();
		Assert.Equal(2, Loaded);
		Assert.True(gui.loading.activeSelf);
		// Loaded requires exactly one request, so the Restart request is cleared before Home is
		// checked.
		Application.levelsAskedFor.Clear();
		gui.Home();
		Assert.Equal("MainMenu", Loaded);
	}

	[Fact]
	public void MissionCompletedSavesAndLoadsTheNextLevel() {
		// Setting the kills still needed to 0 after start brings up the mission-completed dialog
		// on the next frame.
		GameGUI gui = Dialog(Hud, () => { Application.loadedLevel = 1; GameManager.ENEMIES_TO_BE_KILLED = 0; });
		Assert.Contains(gui.missoncompleted, GUI.drawn);
		// The interstitial is asked for one frame after the dialog is drawn, and time is already
		// stopped.
		Engine.Step(Frame);
		Assert.Equal(1, admob_mannager.Instance.interstitialsAsked);
		Assert.Equal(0f, Time.timeScale);
		// From level 1 this point asks for level 2, restores time, and saves 2 under "level",
		// which survives Engine.Reset.
		Click(.8f * 640 + 10, .2f * 720 + 10);
		Assert.Equal(2, Loaded);
		Assert.Equal(1f, Time.timeScale);
		Engine.Reset();
		Assert.Equal(2, PlayerPrefs.GetInt("level"));

		// From level 3 the same point asks for level 0 instead of level 4.
		Dialog(Hud, () => { Application.loadedLevel = 3; GameManager.ENEMIES_TO_BE_KILLED = 0; });
		Click(.8f * 640 + 10, .2f * 720 + 10);
		Assert.Equal(0, Loaded);
		Assert.Equal(1f, Time.timeScale);
		Dialog(Hud, () => { Application.loadedLevel = 1; GameManager.ENEMIES_TO_BE_KILLED = 0; });
		Click(.8f * 640 + 10, .75f * 720 * .78f + 10);
		Assert.Equal("MainMenu", Loaded);
		Dialog(Hud, () => { Application.loadedLevel = 1; GameManager.ENEMIES_TO_BE_KILLED = 0; });
		// This point replays level 1 and leaves the saved level at 2.
		Click(.8f * 640 + 10, .5f * 720 * .78f + 10);
		Assert.Equal(1, Loaded);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void GameOverHidesTheControlsAndOffersMenuAndRestart() {
		// Game over hides the controls, draws its dialog and asks for one interstitial on the
		// following frame.
		GameGUI gui = Dialog(Hud, () => GameManager.GAME_OVER = true);
		Assert.False(gui.GamePlayControlls.activeSelf);
		Assert.Contains(gui.GameOverDialog, GUI.drawn);
		Engine.Step(Frame);
		Assert.Equal(1, admob_mannager.Instance.interstitialsAsked);
		// Leaving for the menu is expected to clear GAME_OVER, and so is restarting below.
		Click(1.2f * 640 + 10, .67f * 720 * .78f + 10);
		Assert.Equal("MainMenu", Loaded);
		Assert.False(GameManager.GAME_OVER);

		Dialog(Hud, () => { Application.loadedLevel = 2; GameManager.GAME_OVER = true; });
		Click(1.2f * 640 + 10, .33f * 720 * .78f + 10);
		Assert.Equal(2, Loaded);
		Assert.False(GameManager.GAME_OVER);
	}

	[Fact]
	public void LastLevelPausesByEscapeOrButtonWithMenuRestartAndResume() {
		// The pref is saved here, so the pause expected below comes from the SOUND setting.
		PlayerPrefs.SetInt("SOUND", 0);
		PlayerPrefs.Save();
		GameGUiLast gui = Dialog(Last, () => Engine.Press("escape"));
		Assert.True(AudioListener.pause);
		Assert.False(gui.menuButtons.activeSelf);
		Assert.Contains(gui.pauseDialog, GUI.drawn);
		Assert.Equal(0f, Time.timeScale);
		// The resume point restores time, and one frame later nothing is drawn.
		Click(.6f * 1280 + 10, .4f * 720 + 10);
		Assert.Equal(1f, Time.timeScale);
		Engine.Step(Frame);
		Assert.Empty(GUI.drawn);

		// A click 20 units from the top-right corner pauses again and hides the gameplay controls.
		Click(1280 - 20, 20);
		Assert.True(GameManager.GAME_PAUSED);
		Assert.False(gui.GamePlayControlls.activeSelf);
		Assert.Contains(gui.pauseDialog, GUI.drawn);
		Click(.2f * 1280 + 10, .4f * 720 + 10);
		Assert.Equal("MainMenu", Loaded);

		// GAME_PAUSED is set directly, so the pause dialog appears without any input.
		Dialog(Last, () => { Application.loadedLevel = 4; GameManager.GAME_PAUSED = true; });
		Click(.4f * 1280 + 10, .4f * 720 + 10);
		Assert.Equal(4, Loaded);
		Assert.False(GameManager.GAME_PAUSED);
	}

	[Fact]
	public void LastLevelCompletesOnTheExactCountAndEndsOnGameOver() {
		// At 20 kills no dialog is drawn; at 21 the completion dialog appears, and a click at (10,
		// 10) loads the menu.
		GameGUiLast gui = Dialog(Last, () => GameManager.ENEMIES_KILLED = 20);
		Assert.Empty(GUI.drawn);
		GameManager.ENEMIES_KILLED = 21;
		Engine.Step(Frame);
		Assert.Contains(gui.missoncompleted, GUI.drawn);
		Click(10, 10);
		Assert.Equal("MainMenu", Loaded);

		gui = Dialog(Last, () => GameManager.GAME_OVER = true);
		Assert.Contains(gui.GameOverDialog, GUI.drawn);
		Assert.False(gui.GamePlayControlls.activeSelf);
		Click(.25f * 1280 + 10, .4f * 720 + 10);
		Assert.Equal("MainMenu", Loaded);
		Dialog(Last, () => { Application.loadedLevel = 4; GameManager.GAME_OVER = true; });
		Click(.55f * 1280 + 10, .4f * 720 + 10);
		Assert.Equal(4, Loaded);
		Assert.False(GameManager.GAME_OVER);
	}

	// A new run of the level-select screen, after a run that saved the given level (0: none).
	static spriteLevel Select(int saved) {
		// With 0, no level is saved, so the screen opens on the first run's state.
		if (saved > 0) {
			PlayerPrefs.SetInt("level", saved);
			PlayerPrefs.Save();
		}
		Engine.Reset();
		Application.loadedLevel = 1;
		spriteLevel select = new GameObject("LevelSelect").AddComponent<spriteLevel>();
		select.loading = Level.Inactive("loading");
		select.panel = new GameObject("panel");
		// This frame starts the screen; after it, the three level styles and the back style have
		// backgrounds.
		Engine.Step(Frame);
		return select;
	}

	[Fact]
	public void LevelSelectOpensTheLevelsReachedAndLocksTheRest() {
		spriteLevel select = Select(0);
		Assert.NotNull(select.Level_1_texture.normal.background);
		Assert.NotNull(select.Level_2_texture.normal.background);
		Assert.NotNull(select.Level_3_texture.normal.background);
		Assert.NotNull(select.back_button.normal.background);
		// With nothing saved, two locks are drawn, a click at x 600 asks for nothing, and a click
		// at x 250 asks for level 2, hides the panel and shows loading.
		Assert.Equal(new Texture[] { select.LockButton, select.LockButton }, GUI.drawn);
		Click(600f, 450f);
		Assert.Empty(Application.levelsAskedFor);
		Click(250f, 450f);
		Assert.Equal(2, Loaded);
		Assert.False(select.panel.activeSelf);
		Assert.True(select.loading.activeSelf);
		// After loading starts, a second click adds no request and nothing more is drawn.
		Click(250f, 450f);
		Assert.Single(Application.levelsAskedFor);
		Assert.Empty(GUI.drawn);

		// Saved levels 2, 3 and 4 draw 2, 1 and 0 locks; x 600 then loads "2nd", x 900 loads
		// "3rd", and (200, 620) asks for level 0.
		Select(2);
		Assert.Equal(2, GUI.drawn.Count);
		Select(3);
		Assert.Single(GUI.drawn);
		Click(600f, 450f);
		Assert.Equal("2nd", Loaded);
		Select(4);
		Assert.Empty(GUI.drawn);
		Click(900f, 450f);
		Assert.Equal("3rd", Loaded);
		Select(4);
		Click(200f, 620f);
		Assert.Equal(0, Loaded);
	}

	[Fact]
	public void HelicopterTakesThePlayerAwayThenTheMenuLoads() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		GameObject heli = new GameObject("Helicopter");
		heli.transform.position = new Vector3(0f, 0f, 4f);
		Collider area = heli.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 2f;
		Animation anim = heli.AddComponent<Animation>();
		HeliTrigger trigger = heli.AddComponent<HeliTrigger>();
		trigger.Player = player.gameObject;
		trigger.PlayerCamera = Camera.main.gameObject;
		trigger.PlayerWeapon = new GameObject("PlayerWeapon");
		trigger.PlayerEffects = new GameObject("PlayerEffects");
		trigger.HeliCamera = Level.Inactive("HeliCamera");
		trigger.Congrats = Level.Inactive("Congrats");
		Engine.Step(Frame);
		Assert.True(player.gameObject.activeSelf);

		player.transform.position = new Vector3(0f, 0f, 2f);
		// Run rounds seconds times 60 into a frame count, so the timeline is: player, camera,
		// weapon and effects off by 1.4 s; departure animation at 1.6 s; Congrats off at 16.4 s
		// and on at 16.8 s; no level request at 22.4 s; menu by 22.8 s.
		Run(1.4f);
		Assert.False(player.gameObject.activeSelf || trigger.PlayerCamera.activeSelf || trigger.PlayerWeapon.activeSelf || trigger.PlayerEffects.activeSelf);
		Assert.True(trigger.HeliCamera.activeSelf);
		Assert.Null(anim.playing);
		Run(0.2f);
		Assert.Equal("HelliDepartureAnim", anim.playing);
		Run(14.8f);
		Assert.False(trigger.Congrats.activeSelf);
		Run(0.4f);
		Assert.True(trigger.Congrats.activeSelf);
		Run(5.6f);
		Assert.Empty(Application.levelsAskedFor);
		Run(0.4f);
		Assert.Equal("MainMenu", Loaded);
	}

	[Fact]
	public void TheStartPlaysToGameOverAndLoadsTheMenu() {
		// The console is restored in finally, so a failing Main still leaves output going to the
		// test runner.
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		try {
			Program.Main();
		} finally {
			System.Console.SetOut(console);
		}
		Assert.Contains("game over", output.ToString());
		Assert.EndsWith("Level loaded: MainMenu" + System.Environment.NewLine, output.ToString());
	}
}
