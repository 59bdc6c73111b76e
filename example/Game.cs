// The start: builds the levels as their scenes would, then plays typed events.
using System;
using UnityEngine;

public static class Game {
	/// <summary>
	/// BuildGame sets these, and Status reads them only while level 1, the game, is loaded.
	/// </summary>
	static GameManager gm;
	static GoogleMobileADScript ad;
	static GameObject car, heli;

	/// <summary>
	/// Level indexes follow the order they are added here: 0 is the loading scene that Main starts
	/// with, and 1 is the game that Status describes.
	/// </summary>
	static Game() {
		Application.levels.Add(("loading", () => {
			Make("Loading").AddComponent<Loading>();
			Make("Music").AddComponent<MusicObject>();
		}));
		Application.levels.Add(("game", BuildGame));
	}

	public static void Load(int level) => Application.LoadLevel(level);

	public static void Main() {
		Load(0);
		// Reads events until standard input ends and prints the state after each one.
		for (string line; (line = Console.ReadLine()) != null; Status())
			Event(line);
	}

	public static void Event(string line) {
		var a = line.Split(' ');
		// This lookup runs for every event; for a wait the second word is a number, and target
		// goes unused.
		var target = GameObject.Find(a[1]);
		// Seconds become frames of 1/60 s: wait 0.95 gives 57 frames, and wait 0.02 rounds 1.2
		// down to 1 frame.
		if (a[0] == "wait")
			for (int n = (int)MathF.Round(float.Parse(a[1]) * 60); n > 0; n--)
				Application.RunFrame(1 / 60f);
		if (a[0] == "hit")
			target.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(a[2]) });
		if (a[0] == "touch")
			target.SendMessage("OnTriggerEnter", GameObject.Find(a[2]).GetComponent<Collider>());
		if (a[0] == "click")
			target.SendMessage(a[2], null);
	}

	static void Status() {
		var s = $"{Application.levels[Application.loadedLevel].name} t={Time.time:0.00}";
		if (Application.loadedLevel == 1) {
			s += $" over={gm.isgameover} gas={gm.gasprocess.value:0.000} help={gm.helpPanel.activeSelf} car={car.activeSelf}{car.transform.position}"
				+ $" kinematic={heli.transform.rigidbody.isKinematic} banner={ad.shown} interstitials={ad.interstitials}";
			foreach (var name in new[] { "Camera", "Heli", "GameOverPanel", "MenuPanel", "HelpScreen" })
				s += $" {name}{GameObject.Find(name).transform.position}";
		}
		Console.WriteLine(s);
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new(x, y, 0);
		return g;
	}

	static GameObject Solid(string name, float y = 0, string tag = "Untagged") => Make(name, 0, y, tag).AddComponent<Collider>().gameObject;

	static UIPanel Panel(string name) {
		// Panels wait at y 1000. The tween's from records that spot and its to stays at the
		// origin, so playing it slides the panel to y 0 in half a second.
		var tween = Make(name, 0, 1000).AddComponent<TweenPosition>();
		(tween.from, tween.duration) = (tween.transform.position, 0.5f);
		return tween.gameObject.AddComponent<UIPanel>();
	}

	static Transform Point(string name, float x) => Make(name, x, 30).AddComponent<HeliPoint>().transform;

	static void BuildGame() {
		gm = Make("GameManager").AddComponent<GameManager>();
		gm.gasprocess = Make("Gas").AddComponent<UISlider>();
		(gm.gameoverPanel, gm.menuPanel, gm.helpPanel) = (Panel("GameOverPanel"), Panel("MenuPanel"), Make("HelpPanel"));
		ad = Make("GoogleADMob").AddComponent<GoogleMobileADScript>();
		// Taken back out of the scene, so Find can't reach it; it is only the object both crash
		// detectors are given, and a copy made from it joins the scene.
		var bang = new GameObject("Bang");
		GameObject.scene.Remove(bang);
		car = Solid("Car", tag: "Player");
		var crash = car.AddComponent<CrashDetect>();
		(crash.psbang, crash.car) = (bang, car);
		var top = Solid("Roof", 2).AddComponent<TopCrashDetect>();
		(top.psbang, top.car) = (bang, car);
		Solid("Wall", tag: "crash");
		Solid("Floor", tag: "floor");
		Make("Camera").AddComponent<CamFollow>().target = car.transform;
		heli = Solid("Heli", 30);
		heli.AddComponent<Rigidbody>().isKinematic = true;
		// Waypoints in patrol order, each at the heli's height of 30: x 100, then -100, then 200.
		heli.AddComponent<HeliMove>().obj = new[] { Point("Point1", 100), Point("Point2", -100), Point("Point3", 200) };
		heli.AddComponent<HeliCrashDetect>();
		Make("TeleportIn").AddComponent<Teleport>().teleportOut = Make("TeleportOut", 200);
		// The help button moves its own HelpScreen panel, which is separate from the plain
		// HelpPanel object the manager holds.
		Make("HelpButton").AddComponent<HelpButton>().helpPanel = Panel("HelpScreen");
		Make("RetryButton").AddComponent<RetryButtonEvents>();
		Make("MoreGamesButton").AddComponent<MoreGames>();
	}
}
