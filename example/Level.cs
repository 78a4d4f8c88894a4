// The host's part in place of a scene file: the objects a level's scene holds, with the game's scripts on them.
using UnityEngine;
using UnityEngine.UI;

public static class Level {

	public static GameObject Inactive(string name) {
		GameObject inactive = new GameObject(name);
		inactive.SetActive(false);
		return inactive;
	}

	public static Transform Point(float x, float y, float z) {
		Transform point = new GameObject("Point").transform;
		point.position = new Vector3(x, y, z);
		return point;
	}

	// A Player-tagged player with a collider, a weapon, and the main camera at its eyes.
	public static FPSPlayer Player(Vector3 position) {
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = position;
		player.AddComponent<Collider>();
		PlayerWeapons weapons = player.AddComponent<PlayerWeapons>();
		weapons.CurrentWeaponBehaviorComponent = player.AddComponent<WeaponBehavior>();
		weapons.CurrentWeaponBehaviorComponent.bulletsLeft = 12;
		weapons.CurrentWeaponBehaviorComponent.ammo = 60;
		GameObject camera = new GameObject("PlayerCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = position;
		camera.transform.parent = player.transform;
		return player.AddComponent<FPSPlayer>();
	}

	// The HUD: health bar, ammo text, and the level's GUI with its dialogs, controls and pause panel.
	public static GameGUI Hud(FPSPlayer player) {
		GameObject hud = new GameObject("HUD");
		healthbar health = hud.AddComponent<healthbar>();
		health.FPSPlayerHealth = player;
		health.slid = hud.AddComponent<Slider>();
		WeaponText ammo = hud.AddComponent<WeaponText>();
		ammo.playerWP = player.GetComponent<PlayerWeapons>();
		ammo.Txt = hud.AddComponent<Text>();
		GameGUI gui = hud.AddComponent<GameGUI>();
		gui.pauseDialog = new Texture2D { name = "pauseDialog" };
		gui.missoncompleted = new Texture2D { name = "missoncompleted" };
		gui.GameOverDialog = new Texture2D { name = "GameOverDialog" };
		gui.GamePlayControlls = new GameObject("GamePlayControlls");
		gui.loading = Inactive("loading");
		gui.Pause_Panel = Inactive("Pause_Panel");
		return gui;
	}

	// An enemy with what its AI looks up on it; the route's points and flags are the caller's.
	public static AllEnemiesAI Enemy(Vector3 position, Transform target) {
		GameObject enemy = new GameObject("Enemy");
		enemy.transform.position = position;
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<AudioSource>();
		AllEnemiesAI ai = enemy.AddComponent<AllEnemiesAI>();
		ai.model = enemy.transform;
		ai.target = target;
		ai.EnemyFireSound = new AudioClip();
		ai.muzzelFlash = Inactive("muzzelFlash");
		ai.muzzelFlashPosition = new GameObject("muzzelFlashPosition");
		ai.muzzelFlashPosition.transform.position = position;
		ai.muzzelFlashPosition.transform.parent = enemy.transform;
		return ai;
	}

	// A trigger that wakes its inactive Enemies root when the player enters.
	public static stage Stage(Vector3 position, float radius, GameObject enemies) {
		GameObject trigger = new GameObject("Stage");
		trigger.transform.position = position;
		Collider area = trigger.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = radius;
		stage level = trigger.AddComponent<stage>();
		level.Enemies = enemies;
		return level;
	}
}
