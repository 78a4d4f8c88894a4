using UnityEngine;


public class TouchToMouse : MonoBehaviour {


	public TouchToMouse(){
		
	}

 /// <summary>
 /// Each touch casts a ray from its own position; a hit fires OnMouseDown only on the frame that touch begins.
 /// </summary>
 void Update() {
  foreach (Touch touch in Input.touches) {
   Ray ray = Camera.main.ScreenPointToRay(touch.position);
   RaycastHit hit;
   if (Physics.Raycast(ray, out hit))
    
    if (touch.phase == TouchPhase.Began)
     
     hit.transform.gameObject.SendMessage("OnMouseDown");
  }
 }
}
