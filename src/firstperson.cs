using UnityEngine;

public class firstperson : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs only on the frame W goes down, not while it is held.
		if (Input.GetKeyDown (KeyCode.W)) 
			{
			transform.position += new Vector3(speed*Time.deltaTime,speed*Time.deltaTime,speed*Time.deltaTime);
			}
	}
}
