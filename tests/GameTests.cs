/*
 * Drives the game with the same text events the console host reads, then checks the scene that
 * results. Play loads the game level at once, runs the events through Game.Event and returns the
 * level's GameManager. The other helpers read objects back by name from the shared static scene.
 * Scene, clock, preferences and random state all live in static classes, so each test relies on a
 * level load dropping every object that is not kept, while the clock and stored preferences carry
 * over from earlier tests.
 */
using UnityEngine;
using Xunit;

// The scene is static: xunit runs a class's tests one at a time.
public class GameTests {
	static Transform Find(string name) => GameObject.Find(name).transform;
	/// <summary>
	/// Panels start at y 1000, so any lower y means their tween has started.
	/// </summary>
	static bool On(string panel) => Find(panel).position.y < 1000;
	static GoogleMobileADScript Ads() => Find("GoogleADMob").GetComponent<GoogleMobileADScript>();

	static GameManager Play(params string[] events) {
		// Loads the game level directly and skips the loading scene; the 0.1 s wait gives six
		// frames, so every Start has run.
		Game.Load(1);
		Run("wait 0.1");
		Run(events);
		return Find("GameManager").GetComponent<GameManager>();
	}

	static void Run(params string[] events) {
		foreach (var e in events)
			Game.Event(e);
	}

	[Theory]
	[InlineData("hit Car Floor", "hit Car Wall")]
	[InlineData("touch Roof Wall", "touch Roof Floor")]
	public void CrashEndsTheRun(string other, string crash) {
		var gm = Play(other);
		var car = GameObject.Find("Car");
		// Read before the crash, because the Bang copy should appear where the crashing object
		// stood.
		var position = Find(crash.Split(' ')[1]).position;
		Assert.False(gm.isgameover || GameObject.Find("Bang"));
		Run(crash);
		Assert.False(!gm.isgameover || car.activeSelf);
		Assert.Equal(position, Find("Bang").position);
	}

	[Fact]
	public void StartSetsFrameRateHelpAndBanner() {
		PlayerPrefs.SetInt("Counter", 3);
		Assert.True(Play("wait 0.8").helpPanel.activeSelf && Ads().shown);
		Assert.Equal(60, Application.targetFrameRate);
		Run("wait 0.2");
		Assert.False(Ads().shown || Play().helpPanel.activeSelf);
	}

	[Fact]
	public void GasGrowsEachFullSecondUpToOneWhileTheRunGoesOn() {
		var gas = Play("wait 2.4").gasprocess;
		// Play's 0.1 s plus 2.4 s makes 2.5 s, which holds two whole seconds, so 0.001 a second
		// gives 0.002.
		Assert.Equal(0.002f, gas.value, 5);
		gas.value = 0.9995f;
		Run("wait 1");
		// 0.9995 plus 0.001 would pass 1, so the value stops at 1.
		Assert.Equal(1, gas.value);
		gas.value = 0.5f;
		Run("hit Car Wall", "wait 2");
		Assert.Equal(0.5f, gas.value);
	}

	[Fact]
	public void GameOverSlidesPanelsInAndShowsOneAd() {
		foreach (var interstitial in new[] { true, false }) {
			// Draws 2 and 3, either side of the bound.
			int seed = 0;
			do Random.seed = ++seed; while (Random.Range(0, 10) != (interstitial ? 2 : 3));
			// The search used up the first draw, so seeding again makes the game's first Range
			// call repeat it.
			Random.seed = seed;
			Play("hit Car Wall", "wait 0.95");
			Assert.False(On("GameOverPanel"));
			Run("wait 0.15");
			Assert.True(On("GameOverPanel"));
			Run("wait 1.35");
			Assert.False(Ads().interstitials > 0 || Ads().shown);
			Run("wait 0.5");
			Assert.False(On("MenuPanel"));
			Run("wait 0.2");
			Assert.True(On("MenuPanel"));
			Run("wait 5");
			// When the interstitial is drawn, one is shown and the banner stays hidden; otherwise
			// the banner comes back.
			Assert.Equal((interstitial ? 1 : 0, !interstitial), (Ads().interstitials, Ads().shown));
		}
	}

	[Fact]
	public void CameraFollowsBehindAndAboveTheCar() {
		Play();
		var car = Find("Car");
		var camera = Find("Camera");
		car.eulerAngles = new Vector3(0, 90, 0);
		Run("wait 0.03");
		// 5% of the rest a frame: 4.5, then 8.775 degrees.
		Assert.Equal("(-1.5, 60, -9.9)", camera.position.ToString());
		car.position = new Vector3(0, 200, 0);
		Run("wait 0.02");
		camera.GetComponent<CamFollow>().target = null;
		Run("wait 0.02");
		Assert.Equal(60 + 145 / 30f, camera.position.y, 3);
	}

	[Fact]
	public void HeliPatrolsTheWaypointsInTurn() {
		Play("touch Point1 Heli");
		// A retry starts the patrol again at Point1.
		Play();
		var heli = Find("Heli");
		var x = heli.position.x;
		Run("wait 1");
		// Heading for Point1 at x 100, the heli covers five units a second.
		Assert.Equal(x + 5, heli.position.x, 3);
		Run("touch Point1 Heli", "wait 1", "touch Point1 Heli", "wait 1");
		Assert.Equal(x - 5, heli.position.x, 3);
		// A touch one second after the last left the heading alone. From x - 5, another 1.1 s
		// reaches x - 10.5, and this later touch turns the heli round again, so 5 units forward
		// gives x - 5.5.
		Run("wait 1.1", "touch Point1 Heli", "wait 1");
		Assert.Equal(x - 5.5f, heli.position.x, 3);
	}

	[Fact]
	public void CarKnocksTheHeliDown() {
		var gm = Play("hit Heli Wall");
		var heli = Find("Heli").rigidbody;
		Assert.True(heli.isKinematic);
		Run("hit Heli Car");
		// Only the car's hit lets the heli fall, and that hit does not end the run.
		Assert.False(heli.isKinematic || !heli.useGravity || gm.isgameover);
	}

	[Fact]
	public void TeleportMovesOnlyThePlayerThenRestsFiveSeconds() {
		Play("touch TeleportIn Heli", "touch TeleportIn Car");
		var car = Find("Car");
		var exit = Find("TeleportOut").position;
		Assert.Equal(exit, car.position);
		Assert.NotEqual(exit, Find("Heli").position);
		car.position = default;
		// 4.9 s after the first teleport the pad still refuses the car; at 5.1 s it works again.
		Run("wait 4.9", "touch TeleportIn Car");
		Assert.NotEqual(exit, car.position);
		Run("wait 0.2", "touch TeleportIn Car");
		Assert.Equal(exit, car.position);
	}

	[Fact]
	public void HelpButtonSlidesTheHelpScreenIn() {
		Play("click HelpButton click", "wait 1");
		Assert.Equal(0, Find("HelpScreen").position.y);
	}

	[Fact]
	public void RetryLoadsTheLevelAfresh() {
		var gm = Play("hit Car Wall", "wait 4", "click RetryButton playgame");
		Assert.False(gm.isgameover || !GameObject.Find("Car").activeSelf || On("GameOverPanel") || On("MenuPanel"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreLink() {
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		// In this set-up OpenURL prints its address, so the captured output holds the link.
		Play("click MoreGamesButton getMoreGames");
		Assert.Contains("play.google.com", output.ToString());
	}

	[Fact]
	public void LoadingLoadsTheGame() {
		Game.Load(0);
		// Three frames are enough for the loading scene to switch to level 1, which LoadLevelAsync
		// applies at the end of a frame.
		Run("wait 0.05");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicOutlivesLevelLoads() {
		Game.Load(0);
		Run("wait 0.05", "click RetryButton playgame");
		Assert.NotNull(GameObject.Find("Music"));
	}
}
