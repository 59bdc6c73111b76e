using UnityEngine;

public class HeliMove : MonoBehaviour {

	public Transform[] obj;
	
	
	public float speed=5f;
	
	
	// Use this for initialization
	void Start () {
		
		i=0;
		
	}
	
	// Update is called once per frame
	
	
	static int i=0;
	void Update () {
		// i is static and shared by every HeliMove; with 3 points, i=5 targets obj[2].
		transform.LookAt(obj[i%obj.Length]);
		
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
		
	}
	
	
	public static void Add()
	{
		i++;
	}
}
