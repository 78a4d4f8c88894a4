/*
 * Turns this object every frame to face the Helli object.
 */
using UnityEngine;
public class CameraLook : MonoBehaviour
{
	public GameObject Helli;

	void Update (){
		transform.LookAt (Helli.transform);

	}
}
