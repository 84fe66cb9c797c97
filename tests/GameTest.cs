using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh host and a new game; the studio level is built as the start builds it.
/// </summary>
public abstract class GameTest {
	protected GameTest() {
		Host.Reset();
		_Main.instance = null;
		MainMenuController.SaveSlotInUse = 0;
	}

	protected static _Main globs => _Main.vars();

	protected static GameObject Go(Transform parent) { var go = new GameObject(); go.transform.parent = parent; return go; }
	protected static T Add<T>(Transform parent) where T : Component, new() { var go = Go(parent); return go.GetComponent<T>() ?? go.AddComponent<T>(); }
	/// <summary>An inactive root, so fields can be wired before Awake as a scene does.</summary>
	protected static GameObject Root() { var root = new GameObject(); root.SetActive(false); return root; }

	protected static Studio LoadStudio() {
		Host.levels[1] = () => Studio.Build();
		Application.LoadLevel(1);
		return Studio.current;
	}

	/// <summary>Runs the clock for whole weeks (a week is two seconds), with the labels refreshed.</summary>
	protected static void Weeks(int weeks) {
		float end = globs.weeks + weeks;
		while (globs.weeks < end) Host.Step();
		Host.Run(0.4f);
	}
}
