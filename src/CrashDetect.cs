/*
 * Ends the game when this body collides with anything tagged crash, spawning psbang here and
 * hiding car.
 */
using UnityEngine;

public class CrashDetect : MonoBehaviour {



	public  GameObject psbang;
	public  GameObject car;
	GameManager gamemangerscript;
	// Use this for initialization
	void Start () {
		// Start fails if no scene object named GameManager carries that component.
		gamemangerscript= GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "crash")
		{

			gamemangerscript.isgameover=true;
			Instantiate(psbang,transform.position,Quaternion.identity);


			car.SetActive(false);
		}  
	}
}
