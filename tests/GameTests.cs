using UnityEngine;
using Xunit;

// The scene is static: xunit runs a class's tests one at a time.
public class GameTests {
	static Transform Find(string name) => GameObject.Find(name).transform;

	static GameManager Play(params string[] events) {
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
	public void CrashEndsTheRun(string other, string crash) {
		var gm = Play(other);
		var car = GameObject.Find("Car");
		var position = Find(crash.Split(' ')[1]).position;
		Assert.False(gm.isgameover || GameObject.Find("Bang"));
		Run(crash);
		Assert.False(!gm.isgameover || car.activeSelf);
		Assert.Equal(position, Find("Bang").position);
	}
}
