using UnityEngine;

public class Zoombtn : MonoBehaviour {
		public FPSPlayer inputcontrol;
		public GameObject ZoomSlider;
		// Use this for initialization
		void Start () {
			if (inputcontrol == null){
				// Falls back to the object tagged Player when no FPSPlayer is assigned.
				inputcontrol = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSPlayer>();
			}
		
		}
		
		// Update is called once per frame
		void Update () {
			if (inputcontrol.zoomed){
			ZoomSlider.SetActive (true);
			}
			else {ZoomSlider.SetActive (false);}
		}
}
