using UnityEngine;
using UnityEngine.UI;
public class healthbar : MonoBehaviour {
	public FPSPlayer FPSPlayerHealth;
	public Slider slid;

	// Use this for initialization
	void Start () {
		slid.value = 100f;    
	}
	
	// Update is called once per frame
	void Update () {
		// Replaces the starting 100 every frame with the player's hitPoints.
		slid.value = FPSPlayerHealth.hitPoints;
	}
}
