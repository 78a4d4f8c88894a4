using UnityEngine;
using UnityEngine.UI;

public class WeaponText : MonoBehaviour {
	public PlayerWeapons playerWP;
	private WeaponBehavior weaponBhv;
	private GameObject playerweapon;
	public Text Txt;

	// Use this for initialization
	void Start () {
		weaponBhv = GetComponent<WeaponBehavior>();

	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame from whichever weapon is current, as bulletsLeft/ammo, e.g. 12/60.
		Txt.text = (playerWP.CurrentWeaponBehaviorComponent.bulletsLeft + "/" + playerWP.CurrentWeaponBehaviorComponent.ammo);

	}
}
