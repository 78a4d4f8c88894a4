/*
 * Draws a level-select menu with immediate-mode GUI. Awake reads the saved level before Start
 * sizes the button rectangles from the screen. OnGUI then draws each level as a button or a lock,
 * depending on that level.
 */
using UnityEngine;

public class spriteLevel : MonoBehaviour {



 public float H, W;
 public Rect Level_1_rect;
 public Rect Level_2_rect;
 public Rect Level_3_rect;

 public GUIStyle Level_1_texture;
 public Rect back;
 public GUIStyle back_button;
 public GUIStyle Level_2_texture;
 public GUIStyle Level_3_texture;

 public Texture LockButton;
 public int Current_level;

 public bool isloading;
 public GameObject loading;
 public GameObject panel;
 void Start() 
	{
		W = Screen.width;
   		H = Screen.height;
   		InitializeData();

	}
 void Awake()
	 {
		 // Defaults to 1 when no value has been saved, which leaves levels 2 and 3 locked.
		 Current_level = PlayerPrefs.GetInt("level",1);
      	 PlayerPrefs.Save();
	 }

 void InitializeData() 
 { 
       // Rectangles are fractions of the screen, so with W = 1000 this button starts at x = 100
       // and is 250 wide.
       Level_1_rect =  new Rect(0.1f * W,0.52f * H, 0.25f * W, 0.27f * H);
       Level_1_texture.normal.background = Resources.Load("level_1") as Texture2D; 		
		Level_2_rect = new Rect(0.36f * W, 0.52f * H, 0.25f * W, 0.27f * H);
       Level_2_texture.normal.background = Resources.Load("2") as Texture2D;
		Level_3_rect = new Rect(0.62f * W, 0.52f * H, 0.25f * W, 0.27f * H);
       Level_3_texture.normal.background = Resources.Load("3") as Texture2D;
	back = new Rect(0.132f * W,0.83f * H, 0.1f * W, 0.1f * H);
	back_button.normal.background = Resources.Load("back") as Texture2D;
	LockButton = Resources.Load("lock") as Texture2D;
	
 } 

 void OnGUI() 
 { 
	 
		 // Once any level button is pressed, nothing more is drawn and no further button can be
		 // clicked.
		 if (isloading) return; 	 
	if (GUI.Button(Level_1_rect, string.Empty, Level_1_texture))
		{
		panel.SetActive(false);
		loading.SetActive(true);
		isloading=true;
      	// Loads the scene after the current one in build order, not a scene by name.
      	Application.LoadLevel(Application.loadedLevel+1);
		}
	 // Requires a saved level of 3 or more, not 2.
	 if (Current_level>2)
		{
		 if (GUI.Button(Level_2_rect, string.Empty, Level_2_texture))
		{
			print("ok");
			panel.SetActive(false);
			loading.SetActive(true);
			isloading=true;
			Application.LoadLevel("2nd");
		}
		}
	 else
		 {GUI.DrawTexture(Level_2_rect,LockButton);}
	 if (Current_level>3)	
	{
	 if (GUI.Button(Level_3_rect, string.Empty, Level_3_texture)) 
	 {
		 panel.SetActive(false);
		 loading.SetActive(true);
		 isloading=true;
      		Application.LoadLevel("3rd");
		print("ok");
	}
	}
	else
		 {GUI.DrawTexture(Level_3_rect,LockButton);}

	if (GUI.Button (back,string.Empty, back_button)){
		// Returns to the scene before this one in build order.
		Application.LoadLevel(Application.loadedLevel-1);
	}


 }  



	
	  // Update is called once per frame
    void Update () {
      
    }
}
