/*
 * Makes this body fall when a Player-tagged object collides with it.
 */
using UnityEngine;

public class HeliCrashDetect : MonoBehaviour {
	
	public GameObject psbang;

	// Reference all scripts required: --------------------------------------------------
	GameManager gamemangerscript;
	
	
	// Use this for initialization ---------------------------------------------------
	void Start () {
		gamemangerscript= GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Player")
		{
			
			// Turning kinematic off hands the body to physics, and with gravity enabled it drops
			// from where it was hit.
			this.gameObject.transform.rigidbody.isKinematic=false;
			this.gameObject.transform.rigidbody.useGravity=true;



		}  
	}
}
