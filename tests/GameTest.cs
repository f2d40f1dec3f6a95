using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's statics outlive a scene, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the host on a fresh run and drives it by its commands.</summary>
public abstract class GameTest {
	readonly Host host;

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		Engine.Lines.Clear ();
		CamRotation.CarBack = false;
		LevelManager.OnMainMenuClicked = false;
		host = new Host ();
	}

	protected void Do (params string[] commands) {
		foreach (var command in commands) host.Do (command);
	}

	/// <summary>From the main menu through car, mode and level selection into the level.</summary>
	protected void Level (int mode, int level) {
		Do ("play", "Play", mode == 1 ? "Normal" : "Kids", "LoadLevels " + level);
		while (Engine.Scene < 5) Do ("frames 1");
		Do ("frames 1");
	}

	protected static bool Shown (string name) => GameObject.Find (name) != null;
	protected static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	protected static int Printed (string line) => Engine.Lines.Count (l => l == line);
}
