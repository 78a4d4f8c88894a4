using UnityEngine;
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
		stage level = Level.Stage(new Vector3(0f, 0f, 0f), 2f, enemies);
		level.EnemiesToBeKilled = 7;
		level.currentLevel = 2;
		GameManager.ENEMIES_KILLED = 3;
		Engine.Step(Frame);
		Assert.False(enemies.activeSelf);
		Assert.Equal(3, GameManager.ENEMIES_KILLED);

		player.transform.position = new Vector3(0f, 0f, -1f);
		Run(0.5f);
		Assert.True(enemies.activeSelf);
		Assert.Equal(0, GameManager.ENEMIES_KILLED);
		Assert.Equal(7, GameManager.ENEMIES_TO_BE_KILLED);
		Assert.Equal(2, GameManager.CURRENT_LEVEL);
		Assert.Equal("Walking", enemy.GetComponent<Animation>().playing);
		Assert.True(enemy.transform.position.z < 30f);
	}
}
