using UnityEngine;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run: an empty scene, no saved prefs, a new level state.
/// </summary>
public abstract class Scene {
	protected const float Frame = 1f / 60f;

	protected Scene() {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Engine.Reset();
		GameManager.ResetData();
		admob_mannager.Instance = new admob_mannager();
	}

	protected static void Run(float seconds) {
		for (float t = 0f; t < seconds; t += Frame)
			Engine.Step(Frame);
	}
}
