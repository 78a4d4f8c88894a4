/*
 * Runs a full-screen GUI variant for a gameplay scene, sized from the full screen width and
 * height. Escape toggles sowQuit and hides menuButtons; while sowQuit is true, OnGUI draws the
 * pause dialog, and the pause button does the same by setting GAME_PAUSED. The mission-complete
 * dialog appears when ENEMIES_KILLED equals ENEMIES_TO_BE_KILLED, and its single button returns to
 * MainMenu. The menu, restart and resume buttons clear the flags and set timeScale back to 1
 * before loading a scene or resuming.
 */
using UnityEngine;

public class GameGUiLast : MonoBehaviour {
	
	public Texture2D pauseDialog, missoncompleted, GameOverDialog;
	
	public GUIStyle pauseButton, MenuButton, RestartButton, ResumeButton, nextmission;
	
	public GameObject GamePlayControlls;
	
	public GameObject loading;
	
	public bool isloading;
	
	public GameObject quitDialog;

	public GameObject menuButtons;
	
	private bool sowQuit;
	
	/// <summary>
	/// Full screen width and height, cached once in Start.
	/// </summary>
	private int w, h;

	public bool showAdd = true;
	
	
	void Start() {
		w = Screen.width;
		h = Screen.height;
		
		GameManager.ResetData();
		if(PlayerPrefs.GetInt("SOUND",1)==0){
			AudioListener.pause = true;
		}else{
			AudioListener.pause = false;
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			sowQuit = !sowQuit;
			// A second press of Escape shows menuButtons again and restores time.
			if(sowQuit){
				
				menuButtons.SetActive(false);
				
			}else{

				menuButtons.SetActive(true);

				Time.timeScale = 1f;
				
			}
		}
	}
	
	void OnGUI() {
		
		if (isloading)
			return;
		
		
		// If sowQuit and GAME_PAUSED are both set, the pause dialog is drawn twice in one event.
		// Resume clears both.
		if (sowQuit) {
			
			showPauseDialog ();
		}
		
		
		
		// A top-right square of side 0.06 * h. On a 1920x1080 screen it sits at x 1855.2 and y
		// 10.8 and is 64.8 pixels wide.
		if (GUI.Button (new Rect (w  - .06f * h ,0.01f * h , .06f * h , .06f * h), "", pauseButton)) {
			
			Time.timeScale = 0;
			
			GamePlayControlls.SetActive(false);
			
			GameManager.GAME_PAUSED = true;
		}
		
		// Uses exact equality, so the dialog shows only while the two counts match.
		if (GameManager.ENEMIES_KILLED == GameManager.ENEMIES_TO_BE_KILLED) {
			
			missionCompleted();
		}
		if (GameManager.GAME_OVER) {
			
			if(GamePlayControlls.activeSelf){
				
				GamePlayControlls.SetActive(false);
			}
			
			showGameOverDialog ();
		}
		
		if (GameManager.GAME_PAUSED) {
			
			showPauseDialog ();
		}
	}
	
	
	
	private void showGameOverDialog () {
		
		Time.timeScale = 0;
		
		if (showAdd) {
			
			showAdd = false;
		}
		
		GUI.DrawTexture (new Rect (0, 0, w, h), GameOverDialog);
		
		if (GUI.Button (new Rect (.25f * w, .4f * h, .2f * w, .2f * w), "", MenuButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_OVER = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel("MainMenu");
			
		}
		
		if (GUI.Button (new Rect (.55f * w , .4f * h , .2f * w, .2f * w), "", RestartButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_OVER = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel(Application.loadedLevel);
			
		}
		
	}
	
	private void showPauseDialog () {
		
		if (showAdd) {
			
			showAdd = false;
		}

		Time.timeScale = 0;
		
		
		
		GUI.DrawTexture (new Rect (0, 0, w, h), pauseDialog);
		
		
		
		// Three square buttons of side 0.2 * w at 20, 40 and 60 percent of the width. On a 1920
		// width each is 384 pixels and they touch edge to edge.
		if (GUI.Button (new Rect (.2f * w , .4f * h , .2f * w, .2f * w), "", MenuButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_PAUSED = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel("MainMenu");
			
		}
		
		
		if (GUI.Button (new Rect (.4f * w, .4f * h , .2f * w, .2f * w), "", RestartButton)) {
			
			loading.SetActive(true);
			
			isloading = true;
			
			Time.timeScale = 1;
			
			GameManager.GAME_PAUSED = false;
			
			
			
			Application.LoadLevel(Application.loadedLevel);
			
		}
		
		// Clears both sowQuit and GAME_PAUSED, because either one alone keeps the pause dialog
		// drawn.
		if (GUI.Button (new Rect (.6f * w, .4f * h , .2f * w, .2f * w), "", ResumeButton)) {
			
			GameManager.GAME_PAUSED = false;
			
			Time.timeScale = 1;
			
			sowQuit = false;
			
			showAdd = true;
			
			
			GamePlayControlls.SetActive(true);
			
			
		}
	}
	
	/// <summary>
	/// Unlike the other dialogs, this one does not set timeScale to 0.
	/// </summary>
	private void missionCompleted () {
		
		
		GUI.DrawTexture (new Rect (0, 0, w, h), missoncompleted);

		if (showAdd) {
			
			showAdd = false;
		}

		// Placed in the top-left corner, 10 percent of the width by 7.1 percent of the height.
		if (GUI.Button (new Rect (.001f * w, .0001f* h, .1f*w, .071f *h), "", nextmission)) {
			
			GameManager.GAME_PAUSED = false;
			
			Time.timeScale = 1;
			
			
			GamePlayControlls.SetActive(true);
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel("MainMenu");
			
			
		}
		
		
	}
	
}
