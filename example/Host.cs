// The console host: does the engine's part for the game's scripts. It builds each scene's objects
// (no art: blank materials and textures), runs the frame loop of the stand-in and turns typed
// commands into button presses, frames and physics events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host {
	static void Main () {
		var host = new Host ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			host.Do (line);
		}
	}

	GameObject[] levels;
	GameObject obstacle, spot;
	Dictionary<string, object> made;

	public Host () {
		Engine.Scenes = new[] { "MainMenu", "CarSelection", "ModeSelection", "NormalLevelSelection", "KidsLevelSelection", "NormalGame", "KidsGame" };
		Engine.Build = Build;
		Engine.Load (0);
		Frame (null);
	}

	public void Do (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var args = words.Skip (1).Select (w => int.TryParse (w, out int n) ? (object)n : w).ToArray ();
		switch (words[0]) {
		case "frames":
			for (int i = args.Length == 1 && args[0] is int n ? n : 1; i > 0; i--) Frame (null);
			break;
		case "enter":
			Frame (() => {
				spot = levels?.FirstOrDefault (l => l.activeSelf);
				spot?.SendMessage ("OnTriggerEnter", Probe (words.ElementAtOrDefault (1)));
			});
			break;
		case "exit":
			Frame (() => {
				spot?.SendMessage ("OnTriggerExit");
				spot = null;
			});
			break;
		case "hit":
			Frame (() => obstacle?.SendMessage ("OnCollisionEnter", new Collision { collider = Probe (words.ElementAtOrDefault (1)) }));
			break;
		case "show":
			var active = Engine.Objects.Where (o => o.activeSelf).ToList ();
			Console.WriteLine ("scene " + Engine.Scenes[Engine.Scene] + "; active: " + string.Join (", ", active.Select (o => o.name)));
			foreach (var o in active) {
				var text = o.GetComponent<UnityEngine.UI.Text> ();
				var image = o.GetComponent<UnityEngine.UI.Image> ();
				if (text != null) Console.WriteLine (o.name + ": " + text.text);
				if (image != null) Console.WriteLine (o.name + ": " + image.fillAmount.ToString ("0.###"));
			}
			break;
		case "prefs":
			foreach (var pref in Engine.Prefs) Console.WriteLine (pref.Key + " = " + pref.Value);
			break;
		default:
			Frame (() => Press (words[0], args));
			break;
		}
	}

	/// <summary>A button press: the public method of that name on a script of the scene.</summary>
	void Press (string name, object[] args) {
		var hit = Engine.Behaviours ()
			.Select (b => (b, m: b.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
			.FirstOrDefault (h => h.m != null && h.m.GetParameters ().Length == args.Length);
		if (hit.m == null) {
			Console.WriteLine ("unknown command or method: " + name);
			return;
		}
		hit.m.Invoke (hit.b, args);
	}

	/// <summary>
	/// One frame with this frame's events; from the frame after enter until exit the car stays in
	/// the spot. The car's animator controller (art) has one transition: once "playy" is set it
	/// plays "Exitt".
	/// </summary>
	void Frame (Action events) {
		Engine.Frame (() => {
			var staying = spot;
			events?.Invoke ();
			if (spot == staying) spot?.SendMessage ("OnTriggerStay");
			var car = GameObject.FindGameObjectWithTag ("Player")?.GetComponent<Animator> ();
			if (car != null && car.GetBool ("playy")) car.Play ("Exitt");
		});
	}

	/// <summary>A car collider with this tag, outside the scene's active objects.</summary>
	static Collider Probe (string tag) {
		var probe = new GameObject ("collider") { tag = tag ?? "Untagged" };
		probe.SetActive (false);
		return probe.AddComponent<Collider> ();
	}

	void Build (int scene) {
		made = new Dictionary<string, object> ();
		levels = null;
		spot = obstacle = null;
		switch (scene) {
		case 0:
			Fill (Add<MainMenu> ("MainMenu"), "settingsPanel rateUsPanel SoundOn loadingPanel");
			break;
		case 1:
			var cars = Add<CamRotation> ("CamRotation");
			cars.Cars = Many ("Car", 4);
			cars.Cars[0].SetActive (true);
			Fill (cars, "purchaseBtn rateUsBtn ratePanel");
			break;
		case 2:
			Add<ModeSelection> ("ModeSelection");
			break;
		case 3:
			Fill (Add<LevelSelection1> ("LevelSelection"), "loading");
			break;
		case 4:
			Fill (Add<LevelSelection2> ("LevelSelection"), "loading");
			break;
		default:
			Game ();
			break;
		}
	}

	void Game () {
		var manager = Add<LevelManager> ("LevelManager");
		Fill (manager, "instructionPanel pausePanel");
		manager.levels = levels = Many ("Level", 10);
		for (int i = 0; i < 10; i++) {
			var paths = levels[i].AddComponent<Paths> ();
			Fill (paths, "arrow");
			paths.timer = 60;
			paths.path = Many ("Path" + (i + 1) + "-", 2);
			var parking = levels[i].AddComponent<GameComplete> ();
			Fill (parking, "rightDirection Alert AlertTxt completePanel", "PlayerCar carr");
			parking.collidingTag = "Player";
			parking.coins = 100 * (i + 1);
		}
		var start = Add<CarInitialization> ("CarInitialization");
		start.Cars = Many ("Car", 4, "Player");
		foreach (var car in start.Cars) {
			car.AddComponent<Animator> ();
			car.AddComponent<Rigidbody> ();
		}
		Fill (start);
		start.startPosition.transform.position = new Vector3 (0, 0, -20);
		var cameras = Add<CameraSwap> ("CameraSwap");
		cameras.main_Camera = CameraObject ("MainCamera");
		cameras.main_Camera.tag = "MainCam";
		cameras.CamR = CameraObject ("CameraR");
		cameras.CamL = CameraObject ("CameraL");
		cameras.CamF = CameraObject ("CameraF");
		cameras.CamB = CameraObject ("CameraB");
		cameras.EndCam = CameraObject ("EndCam");
		cameras.EndCam.transform.position = new Vector3 (0, 40, 0);
		var traffic = Add<CarMovement> ("CarMovement");
		Fill (traffic);
		traffic.wayPoints = Many ("WayPoint", 2);
		traffic.wayPoints[0].transform.position = new Vector3 (10, 0, 0);
		traffic.wayPoints[1].transform.position = new Vector3 (0, 0, 10);
		traffic.wayPoints[1].SetActive (true);
		var blinking = Add<Blinking> ("Obstacle");
		blinking.mat = new[] { new Material (), new Material () };
		obstacle = blinking.gameObject;
		obstacle.AddComponent<Renderer> ().material = blinking.mat[0];
		Fill (Add<FailScript> ("FailScript"), "failPanel");
		Fill (Add<audioController> ("AudioController"));
	}

	static T Add<T> (string name) where T : Component => new GameObject (name).AddComponent<T> ();

	static GameObject CameraObject (string name) {
		var camera = new GameObject (name);
		camera.AddComponent<UnityEngine.Camera> ();
		return camera;
	}

	/// <summary>Inactive objects named name1, name2, …</summary>
	static GameObject[] Many (string name, int count, string tag = "Untagged") =>
		Enumerable.Range (1, count).Select (i => {
			var o = new GameObject (name + i) { tag = tag };
			o.SetActive (false);
			return o;
		}).ToArray ();

	/// <summary>
	/// Gives each public object, component, material and texture field of the script an object
	/// named after the field, one per name in the scene (the levels share their UI); the fields
	/// in inactive start inactive, those in skip are left to the script.
	/// </summary>
	void Fill (MonoBehaviour script, string inactive = "", string skip = "") {
		foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = field.FieldType;
			if (skip.Split (' ').Contains (field.Name) || !(type == typeof(GameObject) || type == typeof(Material) || type == typeof(Texture) || type.IsSubclassOf (typeof(Component)))) continue;
			if (!made.TryGetValue (field.Name, out object value)) {
				if (type == typeof(Material) || type == typeof(Texture)) {
					value = Activator.CreateInstance (type);
				} else {
					var o = new GameObject (field.Name);
					o.SetActive (!inactive.Split (' ').Contains (field.Name));
					value = type == typeof(GameObject) ? o : o.AddComponent (type);
				}
				made[field.Name] = value;
			}
			field.SetValue (script, value);
		}
	}
}
