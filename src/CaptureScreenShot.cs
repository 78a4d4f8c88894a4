using UnityEngine;
using System;

public class CaptureScreenShot : MonoBehaviour
{
	void  Update (){
			if (Input.GetKeyDown ("f9")) {
				
				string path="C:/screenshots/";
				// Each press gets a different name because it includes the seconds since the level
				// loaded.
				string 	fileName="filename"+ Time.timeSinceLevelLoad; 
			
				if (!System.IO.Directory.Exists(path)){ // does path exist already?
					System.IO.Directory.CreateDirectory(path); // if it doesn't then create it
				}
				Application.CaptureScreenshot(path+fileName);
		}
	}

}
