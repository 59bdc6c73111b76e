/*
 * Ends the game when this trigger touches anything tagged floor, spawning psbang here and hiding
 * car.
 */
using UnityEngine;

public class TopCrashDetect : MonoBehaviour {
	
	
	
	public  GameObject psbang;
	public  GameObject car;
	GameManager gamemangerscript;
	// Use this for initialization
	void Start () {
		// Start fails if no scene object named GameManager carries that component.
		gamemangerscript= GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "floor")
		{
			
			gamemangerscript.isgameover=true;
			Instantiate(psbang,transform.position,Quaternion.identity);
			
			
			car.SetActive(false);
		}  
	}
}
