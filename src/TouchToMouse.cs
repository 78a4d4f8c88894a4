using UnityEngine;


public class TouchToMouse : MonoBehaviour {


	public TouchToMouse(){
		
	}

 /// <summary>
 /// One ray per frame serves every touch; a hit fires OnMouseDown only on the frame a touch begins.
 /// </summary>
 void Update() {
  Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
  foreach (Touch touch in Input.touches) {
   RaycastHit hit;
   if (Physics.Raycast(ray, out hit))
    
    if (touch.phase == TouchPhase.Began)
     
     hit.transform.gameObject.SendMessage("OnMouseDown");
  }
 }
}
