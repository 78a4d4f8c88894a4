/*
 * Runs the in-game GUI for a gameplay scene using immediate-mode GUI. Start caches half the screen
 * width and the full height, resets GameManager state and applies the saved SOUND preference.
 * OnGUI reads the static GameManager flags to show the mission-complete or game-over dialog and
 * freezes the game with Time.timeScale = 0. Each exit path (the dialog buttons and the public
 * Resume, Restart and Home methods) sets timeScale back to 1 and clears a flag. The scene-loading
 * paths also show the loading object and set isloading before loading a scene.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	public Texture2D pauseDialog, missoncompleted, GameOverDialog;

	public GUIStyle pauseButton, MenuButton, RestartButton, ResumeButton, nextmission;

	public GameObject GamePlayControlls;

	public GameObject loading;

	public GameObject Pause_Panel;

	public bool isloading;

	private bool sowQuit;

	/// <summary>
	/// w is half the screen width and h is the full height, both set once in Start. Every dialog
	/// rect scales from these values.
	/// </summary>
	private int w, h;

	/// <summary>
	/// Used by both dialogs, so ShowInstantiate is called at most once per scene load even though
	/// OnGUI runs on every GUI event.
	/// </summary>
	public bool AddShow = true;


	public float test1;
	public float test2;
	public float test3;
	public float test4;

	void Start() {
		w = Screen.width / 2;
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

			// Turning sowQuit off restores normal time. Turning it on does nothing else in this
			// class.
			sowQuit = !sowQuit;
			if(!sowQuit){

				Time.timeScale = 1f;
			}
		}
	}




	void OnGUI() {


		// Once a load has started, no GUI is drawn, so no button can fire again or reset
		// timeScale.
		if (isloading)
						return;
		
		// A square of side 0.12 * h at the top-left. For a screen 1080 pixels tall, that is 129.6
		// pixels.
		if (GUI.Button (new Rect (2, 2, .06f * h *2, .06f * h*2), "", pauseButton)) {

			Time.timeScale = 0;

			GamePlayControlls.SetActive(false);

			GameManager.GAME_PAUSED = true;
		}

		// This is checked before GAME_OVER. If both hold, both dialogs are drawn and the game-over
		// dialog ends up on top.
		if (GameManager.ENEMIES_TO_BE_KILLED <= 0) {

			missionCompleted();
		}
		if (GameManager.GAME_OVER) {

			if(GamePlayControlls.activeSelf){
				
				GamePlayControlls.SetActive(false);
			}

			showGameOverDialog ();
		}
		
		// Re-applied on every GUI event while paused, so Resume must clear GAME_PAUSED or the
		// pause would be reasserted at once.
		if (GameManager.GAME_PAUSED) {


			Pause_Panel.SetActive(true);
			Time.timeScale = 0;

			GameManager.GAME_PAUSED = true;
			GamePlayControlls.SetActive(false);
	}
	}


	
	private void showGameOverDialog () {

		if (AddShow) {
			admob_mannager.Instance.ShowInstantiate ();
			AddShow = false;
		}
		
		Time.timeScale = 0;
		// Sized 1.05 times w by 1.05 times h. For a 1920x1080 screen, w is 960, so the dialog is
		// 1008 x 1134.
		GUI.DrawTexture (new Rect (414.621f, -30.701f, w * 1.05f, h * 1.05f), GameOverDialog);

		// The y position is scaled by an extra 0.78. For h = 1080, y is about 564.4; the button is
		// 336 wide (0.35 * w) and 192 high (0.2 * w).
		if (GUI.Button (new Rect (1.2f * w, .67f * h * .78f, .35f* w, .2f *w), "", MenuButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_OVER = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel("MainMenu");
			
		}
		
		if (GUI.Button (new Rect (1.2f * w , .33f * h * .78f , .35f* w, .2f *w), "", RestartButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_OVER = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel(Application.loadedLevel);
			
		}
		
		
	}

	private void missionCompleted () {
		
		GUI.DrawTexture (new Rect (414.621f, -30.701f, w * 1.05f, h * 1.05f), missoncompleted);


		Time.timeScale = 0;
		

		if (AddShow) {
			admob_mannager.Instance.ShowInstantiate ();
			AddShow = false;
		}
		
		if (GUI.Button (new Rect (.8f * w, .75f * h * .78f, .35f* w, .2f *w), "", MenuButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_PAUSED = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel("MainMenu");
			
		}
		
		
		if (GUI.Button (new Rect (.8f * w , .5f * h * .78f , .35f* w, .2f *w), "", RestartButton)) {
			
			Time.timeScale = 1;
			
			GameManager.GAME_PAUSED = false;
			
			loading.SetActive(true);
			
			isloading = true;
			
			Application.LoadLevel(Application.loadedLevel);
			
		}

		
		
		if (GUI.Button (new Rect (.8f * w , .2f * h  , .35f* w, .2f *w), "", nextmission)) {

			// Build index 3 returns to scene 0 without saving. Any other index stores the next
			// index under "level" and loads that scene.
			if(Application.loadedLevel==3){
				GameManager.GAME_PAUSED = false;
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}else{
				GameManager.GAME_PAUSED = false;

				Time.timeScale = 1;

				GamePlayControlls.SetActive(true);

				PlayerPrefs.SetInt("level",Application.loadedLevel+1);

				PlayerPrefs.Save();

				loading.SetActive(true);
				
				isloading = true;
				Application.LoadLevel(Application.loadedLevel+1);
			}
			
		}
		
		
	}

	//PausePanel
	private void PausePanel () {
		
		// timeScale carries over across scene loads, so it must be set back to 1 before loading a
		// scene.
		Time.timeScale = 1;
		
		GameManager.GAME_PAUSED = false;
		
		loading.SetActive(true);
		
		isloading = true;
		
		Application.LoadLevel("MainMenu");
		
	}
	
	/// <summary>
	/// Reverses the pause that OnGUI sets up: it hides the panel, restarts time and re-enables the
	/// controls.
	/// </summary>
	public void Resume () {
		
		Pause_Panel.SetActive(false);
		
		Time.timeScale = 1;
		
		GameManager.GAME_PAUSED = false;
		
		GamePlayControlls.SetActive(true);
	}
	
	public void Restart () {
		loading.SetActive(true);
		isloading = true;
		
		Time.timeScale = 1;
		
		GameManager.GAME_PAUSED = false;
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Home () {
		
		Time.timeScale = 1;
		
		GameManager.GAME_PAUSED = false;
		
		loading.SetActive(true);
		
		isloading = true;
		
		Application.LoadLevel("MainMenu");
	}

}
