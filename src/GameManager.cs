/// <summary>
/// The level state that the stage trigger and the HUDs share.
/// </summary>
public class GameManager {

	public static int ENEMIES_KILLED;
	public static int ENEMIES_TO_BE_KILLED = 21;
	public static int CURRENT_LEVEL = 1;
	public static bool GAME_OVER;
	public static bool GAME_PAUSED;

	// Starts a level. The target stays positive (stage's default) until a stage sets the real
	// one, since a target of 0 would count as mission completed at once.
	public static void ResetData() {
		ENEMIES_KILLED = 0;
		ENEMIES_TO_BE_KILLED = 21;
		GAME_OVER = false;
		GAME_PAUSED = false;
	}
}
