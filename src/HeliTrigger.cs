/*
 * When an object tagged "Player" enters the trigger, the player objects are switched off and
 * HeliCamera is switched on. Chained Invoke calls then play the departure animation after 1.5
 * seconds, show Congrats 15 seconds later, and load MainMenu 6 seconds after that, 22.5 seconds in
 * total.
 */
using UnityEngine;

public class HeliTrigger : MonoBehaviour {

	public GameObject Congrats;
	public GameObject PlayerCamera, Player, PlayerWeapon, PlayerEffects, HeliCamera;

	void OnTriggerEnter(Collider trig) {

		print(trig.gameObject.name);

		if (trig.gameObject.tag == "Player") {
						Player.SetActive (false);

						PlayerCamera.SetActive (false);

		
							PlayerWeapon.SetActive (false);
						PlayerEffects.SetActive (false);

						HeliCamera.SetActive (true);

						Invoke ("DepartureMethod", 1.5f);
				}
	}

	void DepartureMethod()
	{
		GetComponent<Animation>().Play ("HelliDepartureAnim");
		Invoke ("ShowMessage", 15);
	}

	void ShowMessage()
	{
		Congrats.SetActive (true);
		Invoke ("LoadMenu", 6);
	}

	void LoadMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
}
