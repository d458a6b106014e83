// The start: plays Unity's part for the game's scripts. It builds the scenes from the real scripts,
// turns each input line into what Unity would deliver, runs frames, and prints what a player sees and
// the state that the jobs leave.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Each scene is a builder that Application.LoadLevel runs after clearing the old objects, and
	/// its scripts get Start on the next frame.
	/// </summary>
	public const float frame = 0.1f;//seconds of game time a frame

	static Host() {
		Application.scenes["Loading"] = () => new GameObject("Loading").AddComponent<LoadingLevel>();
		Application.scenes["Menu"] = () => {
			new GameObject("Loading Status").AddComponent<LoadingStatus>();
			new GameObject("Ads").AddComponent<AdManager>();
		};
		Application.scenes["PlayGame"] = () => {
			GameObject car = new GameObject("Player") { tag = "Player" };
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>().clip = new AudioClip { name = "crash", length = 1.0f };//blank placeholder: a length, no sound
			Finish_Line line = car.AddComponent<Finish_Line>();
			line.notificationMassage = new GameObject("Notification").AddComponent<GUIText>();
			line.wrongMassage = new GameObject("Wrong Way").AddComponent<GUIText>();
			car.AddComponent<LevelFailed_Script>();
			car.AddComponent<LapTimer>();
			new GameObject("Bridge").AddComponent<BridgeCollider>();
			new GameObject("AICar").AddComponent<Car_Collide_Script>();
		};
	}

	public static void Main() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			run(line);
			print();
		}
	}

	//one input line, then a frame
	public static void run(string line) {
		// At most four words, with any spaces kept in the last: "Player OnTriggerEnter CheckPoint
		// 2" gives target, message, tag and other object.
		string[] w = line.Trim().Split(' ', 4);
		switch (w[0]) {
		case "":
			return;
		case "load":
			Application.LoadLevel(w[1]);
			break;
		case "wait":
			// Frames of 0.1 seconds, rounded: "wait 1" runs 10 frames and "wait 0.3" runs 3, and
			// no extra frame follows.
			for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / frame); i > 0; i--) Application.frame(frame);
			return;
		case "click":
			// Skips "click " and keeps the rest whole, so "click Entrer" makes GUI.Button return
			// true for "Entrer" during this frame's OnGUI.
			GUI.click = line.Trim().Substring(6);
			break;
		case "speed":
			// Turns km/h into metres a second: 80 gives about 22.2, which LapTimer turns back into
			// 80.
			GameObject.Find("Player").GetComponent<Rigidbody>().velocity = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture) / 3.6f, 0, 0);
			break;
		default:
			// Fewer than four words name a parameterless static method as Type.Method, such as
			// AdManager.showAdMobAd.
			if (w.Length < 4) {
				string[] call = w[0].Split('.');
				typeof(LapTimer).Assembly.GetType(call[0]).GetMethod(call[1]).Invoke(null, null);
				break;
			}
			GameObject other = GameObject.Find(w[3]);
			if (other == null) {
				// An unknown other object is made with the given tag but taken out of the scene,
				// so it gets no frames, isn't printed, and the next line makes a new one.
				other = new GameObject(w[3]) { tag = w[2] };
				Application.objects.Remove(other);
			}
			// Collision messages get a Collision naming the other object, and trigger messages get
			// its Collider, which is added if it has none.
			object contact = w[1] == "OnCollisionEnter" ? new Collision { gameObject = other } : other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			GameObject.Find(w[0]).SendMessage(w[1], contact);
			break;
		}
		Application.frame(frame);
	}

	static void print() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject o in Application.objects.Where(o => o.GetComponent<GUIText>() != null)) Console.WriteLine("text " + o.name + ": " + o.GetComponent<GUIText>().text);
		foreach (string control in GUI.drawn) Console.WriteLine("gui " + control);
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
		// Every public static field of the game's MonoBehaviour types, written as
		// Type.field=value.
		Console.WriteLine("state " + string.Join(" ", typeof(LapTimer).Assembly.GetTypes().Where(typeof(MonoBehaviour).IsAssignableFrom).SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => t.Name + "." + f.Name + "=" + f.GetValue(null)))));
		Console.WriteLine("timeScale " + Time.timeScale + " constraints " + GameObject.Find("Player")?.GetComponent<Rigidbody>().constraints);
	}
}
