using UnityEngine;

public class HeliPoint : MonoBehaviour {

	float timepadding;
	bool hitted;
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(hitted)
		{
			timepadding+=Time.deltaTime;
			if(timepadding>3)
			{
				hitted=false;
				timepadding=0;
			}
		}
		
		
		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		// hitted ignores further entries for 3 seconds, so one pass advances the helicopter by one
		// waypoint.
		if(!hitted)
		{
			hitted=true;
			HeliMove.Add ();

		}
		
	}
	
}
