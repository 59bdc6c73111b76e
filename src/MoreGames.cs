using UnityEngine;

public class MoreGames : MonoBehaviour {

	void loadAndroidGames () {
		#if (UNITY_ANDROID)
		Application.OpenURL("https://play.google.com/store/search?q=pub:examplestudio");
		#endif
	}
	void loadiOSGames () {
		#if (UNITY_IPHONE)
		Application.OpenURL("https://itunes.apple.com/us/artist/example-studio/id000000000");
		#endif
	}
	public void getMoreGames(){
		#if (UNITY_ANDROID)
		loadAndroidGames ();
		#endif
		#if (UNITY_IPHONE)
		loadiOSGames ();
		#endif
	}
}
