using UnityEngine;

public class hitHelli : MonoBehaviour {
	RaycastHit rayHit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
