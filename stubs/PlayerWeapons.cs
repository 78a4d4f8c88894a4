// Stand-in for the first-person player asset's PlayerWeapons and WeaponBehavior: the current weapon and its ammunition.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {
	public WeaponBehavior CurrentWeaponBehaviorComponent;
}

public class WeaponBehavior : MonoBehaviour {
	public int bulletsLeft;
	public int ammo;
}
