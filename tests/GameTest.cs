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
