// Stand-in for the first-person player asset's FPSPlayer: hit points and the zoom state that the game's scripts read.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100f;
	public bool zoomed;

	/// <summary>
	/// Hit points do not fall below 0; at 0 the player is dead and the game is over.
	/// </summary>
	public void ApplyDamage(float damage) {
		hitPoints = hitPoints > damage ? hitPoints - damage : 0f;
		if (hitPoints <= 0f)
			GameManager.GAME_OVER = true;
	}
}
