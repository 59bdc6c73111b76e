/*
 * Reloads the current level, restarting it from scratch.
 */
using UnityEngine;

public class RetryButtonEvents : MonoBehaviour {

	public void playgame()
	{
		
		
	Application.LoadLevel(Application.loadedLevel);
	}
}
