/*
 * Loads the scene named game asynchronously once this starts.
 */
using UnityEngine; 
using System.Collections;
 
public class Loading : MonoBehaviour { 
 
	void Start() { 
		StartCoroutine(loadScene());
	}
   
	IEnumerator loadScene() { 
		yield return Application.LoadLevelAsync("game"); 
	} 
}
