// The start: plays one level at 60 frames a second until the game is over, then clicks the dialog's Menu button.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		Engine.Reset();
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		GameGUI gui = Level.Hud(player);
		GameObject enemies = Level.Inactive("Enemies");
		AllEnemiesAI[] ground = new AllEnemiesAI[3];
		for (int i = 0; i < ground.Length; i++) {
			float x = 8f * (i - 1);
			ground[i] = Level.Enemy(new Vector3(x, 0f, 40f), player.transform);
			ground[i].transform.parent = enemies.transform;
			ground[i].isGroundEnemy = true;
			ground[i].runPoint = Level.Point(x, 0f, 20f);
			ground[i].EnemyChangePosPoint = Level.Point(x + 12f, 0f, 20f);
		}
		// The trigger stands behind the player, so that the enemies' shots reach the player first.
		Level.Stage(new Vector3(0f, 0f, -1.2f), 1f, enemies);

		// Ten minutes of game time at the most.
		for (int frame = 1; frame <= 36000 && !GUI.drawn.Contains(gui.GameOverDialog); frame++) {
			Engine.Step(1f / 60f);
			if (frame % 300 == 0) {
				Console.WriteLine($"{Time.time:F0} s: hit points {player.hitPoints:F1}, health slider {gui.GetComponent<Slider>().value:F1}, ammo {gui.GetComponent<Text>().text}");
				foreach (AllEnemiesAI enemy in ground)
					Console.WriteLine($"  enemy at {enemy.transform.position} {enemy.GetComponent<Animation>().playing}");
			}
		}
		if (!GUI.drawn.Contains(gui.GameOverDialog)) {
			Console.WriteLine($"{Time.time:F0} s: still playing, stopped");
			return;
		}
		Console.WriteLine($"{Time.time:F0} s: game over, the dialog is up; clicking Menu");
		int w = Screen.width / 2, h = Screen.height;
		Engine.Click(1.3f * w, .67f * h * .78f + .1f * w);
		Engine.Step(1f / 60f);
		Console.WriteLine("Level loaded: " + Application.levelsAskedFor.Last());
	}
}
