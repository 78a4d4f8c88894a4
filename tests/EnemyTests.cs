/*
 * Builds small scenes with the Level helpers and steps the engine to check how AllEnemiesAI runs,
 * climbs, jumps, animates and shoots for ground, tower, helicopter and menu enemies. It also
 * checks that the stage trigger wakes a level's enemies and sets GameManager's counts, and that
 * the health bar follows FPSPlayer's hit points. Each test sets an enemy's flags and route points
 * by hand, runs frames, then checks animation names, positions and hit points. The helicopter test
 * calls Engine.Reset halfway to build a second scene from nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Scene {

	[Fact]
	public void PlayerEnteringTheStageSetsTheTargetAndWakesTheEnemies() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, -10f));
		GameObject enemies = Level.Inactive("Enemies");
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 0f, 30f), player.transform);
		enemy.transform.parent = enemies.transform;
		enemy.isGroundEnemy = true;
		enemy.runPoint = Level.Point(0f, 0f, 10f);
		// The trigger's radius 2 plus the player collider's default 0.5 gives 2.5, so the player
		// at z -10 stays outside and the enemies' root stays inactive through the first frame.
		stage level = Level.Stage(new Vector3(0f, 0f, 0f), 2f, enemies);
		level.EnemiesToBeKilled = 7;
		level.currentLevel = 2;
		// Set to 3 beforehand so that a reset to 0 on entry shows the stage ran, and the unchanged
		// 3 before entry shows it had not.
		GameManager.ENEMIES_KILLED = 3;
		Engine.Step(Frame);
		Assert.False(enemies.activeSelf);
		Assert.Equal(3, GameManager.ENEMIES_KILLED);

		// At z -1 the distance to the trigger is 1, under 2.5, so the next frame sends
		// OnTriggerEnter to the stage.
		player.transform.position = new Vector3(0f, 0f, -1f);
		Run(0.5f);
		Assert.True(enemies.activeSelf);
		Assert.Equal(0, GameManager.ENEMIES_KILLED);
		Assert.Equal(7, GameManager.ENEMIES_TO_BE_KILLED);
		Assert.Equal(2, GameManager.CURRENT_LEVEL);
		Assert.Equal("Walking", enemy.GetComponent<Animation>().playing);
		Assert.True(enemy.transform.position.z < 30f);
	}

	[Fact]
	public void TowerEnemyRunsClimbsWalksThenAttacks() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, -10f));
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 0f, 30f), player.transform);
		enemy.isTowerEnemy = true;
		enemy.runPoint = Level.Point(0f, 0f, 20f);
		enemy.stairPoint = Level.Point(0f, 8f, 20f);
		enemy.stairDist = 6f;
		enemy.walkPoint = Level.Point(0f, 6f, 13f);
		Animation anim = enemy.GetComponent<Animation>();
		Run(0.5f);
		Assert.Equal("Walking", anim.playing);
		Assert.True(Until(() => anim.playing == "Climbing_ladder_up", 5f));
		Assert.True(Vector3.Distance(enemy.model.position, enemy.runPoint.position) <= 5.2f);
		float y = enemy.model.position.y;
		Run(1f);
		// While climbing, the enemy rises 1.5 units over one second, within 0.05.
		Assert.Equal(y + 1.5f, enemy.model.position.y, 0.05f);
		Assert.True(Until(() => anim.playing == "IDLE", 5f));
		Assert.True(Until(() => anim.playing == "Fire_standing", 5f));
		Assert.True(enemy.model.position.z < 19f);
		Assert.True(enemy.muzzelFlash.activeSelf);
	}

	[Fact]
	public void GroundEnemyAttacksAtBothPointsThenStartsOver() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, -10f));
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 0f, 30f), player.transform);
		enemy.isGroundEnemy = true;
		enemy.runPoint = Level.Point(0f, 0f, 10f);
		enemy.EnemyChangePosPoint = Level.Point(12f, 0f, 10f);
		Animation anim = enemy.GetComponent<Animation>();
		Assert.True(Until(() => anim.playing == "Fire_standing", 4f));
		Vector3 first = enemy.model.position;
		Assert.True(Vector3.Distance(first, enemy.runPoint.position) <= 5.2f);
		Run(4.5f);
		Assert.Equal("Fire_standing", anim.playing);
		// The enemy stays in place while firing: its z after 4.5 more seconds is within 0.01 of
		// where it began firing.
		Assert.Equal(first.z, enemy.model.position.z, 0.01f);
		Assert.True(Until(() => anim.playing == "Walking", 1f));
		Assert.True(Until(() => anim.playing == "Fire_standing", 3f));
		Assert.True(Vector3.Distance(enemy.model.position, enemy.EnemyChangePosPoint.position) <= 5.2f);
		Run(4.5f);
		Assert.Equal("Fire_standing", anim.playing);
		Assert.True(Until(() => anim.playing == "Walking", 1f));
		Assert.True(Until(() => Vector3.Distance(enemy.model.position, enemy.runPoint.position) <= 5.2f, 3f));
	}

	[Fact]
	public void HeliEnemyLeavesTheHelicopterJumpsLandsAndAttacks() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, -40f));
		GameObject heli = new GameObject("Helicopter");
		heli.transform.position = new Vector3(0f, 10f, 30f);
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 10f, 30f), player.transform);
		enemy.transform.parent = heli.transform;
		enemy.isHeliEnemy = true;
		enemy.runPoint = enemy.jumpPoint = Level.Point(0f, 10f, 20f);
		enemy.jumpDist = 2f;
		enemy.afterjumpPoint = Level.Point(0f, 3f, -20f);
		enemy.EnemyChangePosPoint = Level.Point(12f, 5f, -20f);
		Engine.Step(Frame);
		// One frame is enough for the enemy to leave the helicopter it was parented to.
		Assert.Null(enemy.transform.parent);
		Assert.True(Until(() => enemy.model.localScale.x == 2f, 2f));
		Run(0.2f);
		Assert.Equal("Walking", enemy.GetComponent<Animation>().playing);
		float y = enemy.model.position.y;
		Assert.True(Until(() => enemy.GetComponent<Animation>().playing == "Fire_standing", 8f));
		Assert.True(enemy.model.position.y < y - 1f);
		Assert.True(Vector3.Distance(enemy.model.position, enemy.afterjumpPoint.position) <= 5f);
		y = enemy.model.position.y;
		Assert.True(Until(() => Vector3.Distance(enemy.model.position, enemy.EnemyChangePosPoint.position) <= 5f, 7f));
		Assert.Equal(y, enemy.model.position.y, 0.01f);

		// A ship helicopter's enemy, other than the fourth level's, runs on level after its jump.
		Engine.Reset();
		// Starts 2 units from the jump point, equal to the jump distance, with its afterjump point
		// at the same height of 10, so after the jump y stays 10 while z passes 16.
		enemy = Level.Enemy(new Vector3(0f, 10f, 22f), Level.Player(new Vector3(0f, 0f, -40f)).transform);
		enemy.isHeliEnemy = enemy.isShipHeliEnemy = true;
		enemy.lvjumpamount = 2f;
		enemy.runPoint = enemy.jumpPoint = Level.Point(0f, 10f, 20f);
		enemy.jumpDist = 2f;
		enemy.afterjumpPoint = Level.Point(0f, 10f, -20f);
		Run(1f);
		Assert.True(enemy.model.position.z < 16f);
		Assert.Equal(10f, enemy.model.position.y, 0.01f);
	}

	[Fact]
	public void AttackHitsThePlayerUnlessCoveredAndSoundFollowsThePref() {
		PlayerPrefs.SetInt("soundstatus", 1);
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 0f, 10f), player.transform);
		enemy.isGroundEnemy = true;
		enemy.runPoint = Level.Point(0f, 0f, 10f);
		AudioSource audio = enemy.GetComponent<AudioSource>();
		Engine.Step(Frame);
		// The first frame's shot takes 0.3 from 100, and with soundstatus 1 it plays one sound.
		Assert.Equal(99.7f, player.hitPoints, 0.001f);
		Assert.Equal(1, audio.oneShotsPlayed);
		Assert.True(enemy.muzzelFlash.activeSelf);

		Collider cover = new GameObject("Cover").AddComponent<Collider>();
		// A radius-0.5 collider at z 5 lies on the straight line between the enemy at z 10 and the
		// player at 0, and the hit points stay at 99.7 while it is active.
		cover.transform.position = new Vector3(0f, 0f, 5f);
		Run(1.2f);
		Assert.Equal(99.7f, player.hitPoints, 0.001f);

		cover.gameObject.SetActive(false);
		PlayerPrefs.SetInt("soundstatus", 0);
		Run(1.2f);
		// Two more shots of 0.3 each take 99.7 to 99.1 once the cover is gone, and with
		// soundstatus 0 the sound count stays at 1.
		Assert.Equal(99.1f, player.hitPoints, 0.001f);
		Assert.Equal(1, audio.oneShotsPlayed);
	}

	[Fact]
	public void MenuEnemyOnlyTurnsToTheTarget() {
		FPSPlayer player = Level.Player(new Vector3(10f, 0f, 10f));
		AllEnemiesAI enemy = Level.Enemy(new Vector3(0f, 0f, 0f), player.transform);
		enemy.isGroundEnemy = enemy.isMenuEnemies = true;
		enemy.runPoint = Level.Point(0f, 0f, 0f);
		Run(2f);
		Assert.Equal(100f, player.hitPoints);
		Assert.Equal("IDLE", enemy.GetComponent<Animation>().playing);
		// From the enemy at the origin to the player at (10, 0, 10), the yaw is atan2(10, 10), 45
		// degrees, checked within half a degree.
		Assert.Equal(45f, enemy.model.eulerAngles.y, 0.5f);
	}

	[Fact]
	public void HealthBarFollowsHitPointsAndZeroEndsTheGame() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		Slider slider = Level.Hud(player).GetComponent<Slider>();
		Engine.Step(Frame);
		Assert.Equal(100f, slider.value);
		player.ApplyDamage(40f);
		Engine.Step(Frame);
		Assert.Equal(60f, slider.value);
		Assert.False(GameManager.GAME_OVER);
		// 60 is not above 70, so ApplyDamage sets the hit points to 0 rather than -10 and sets
		// GAME_OVER.
		player.ApplyDamage(70f);
		Engine.Step(Frame);
		Assert.Equal(0f, slider.value);
		Assert.True(GameManager.GAME_OVER);
	}
}
