// Plain stand-in for the NGUI interface kit.
using UnityEngine;

/// <summary>
/// In this stub, value is a plain field that takes any number; NGUI clamps it to 0–1.
/// </summary>
public class UISlider : MonoBehaviour { public float value; }

public class UIPanel : MonoBehaviour { }

public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1;
	float played = -1;

	public void PlayForward() => played = 0;

	void Update() {
		if (played >= 0)
			transform.position = from + (to - from) * Mathf.Lerp(0, 1, (played += Time.deltaTime) / duration);
	}
}
