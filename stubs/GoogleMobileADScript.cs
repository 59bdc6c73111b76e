// Plain stand-in for the game's AdMob ad script: shows no ad; is its own banner, shown at first.
using UnityEngine;

public class GoogleMobileADScript : MonoBehaviour {
	public bool shown = true;
	public int interstitials;
	public GoogleMobileADScript GetBanner() => this;
	public void Show() => shown = true;
	public void Hide() => shown = false;
	public void ShowInterstitial() => interstitials++;
}
