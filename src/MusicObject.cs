/*
 * Keeps this object alive when new scenes load.
 */
using UnityEngine;

public class MusicObject : MonoBehaviour
{
	
	 
	
		void Awake ()
		{
		
				DontDestroyOnLoad (gameObject);
		}
}
