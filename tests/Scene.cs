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
		for (int i = 0; i < System.Math.Round(seconds * 60f); i++)
			Engine.Step(Frame);
	}

	protected static void Click(float x, float y) {
		Engine.Click(x, y);
		Engine.Step(Frame);
	}

	// The one level asked for since the run started.
	protected static object Loaded => System.Linq.Enumerable.Single(Application.levelsAskedFor);

	// Steps frames until the condition holds, for at most the given seconds.
	protected static bool Until(System.Func<bool> condition, float seconds) {
		for (int i = 0; i < seconds * 60f && !condition(); i++)
			Engine.Step(Frame);
		return condition();
	}
}
