using UnityEngine;

public class HeliMovement : MonoBehaviour {

	public float speed = 5;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves along local x at speed units per second, whatever the frame rate.
		transform.Translate (speed * Time.deltaTime, 0, 0);
	}
}
