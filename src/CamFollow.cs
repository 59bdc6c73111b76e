/*
 * Keeps the camera trailing the target after movement each frame. It eases its yaw and height
 * toward the target's, sits distance units behind, and never drops below a height of 60.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
	
	public Transform target;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;  

	
	void LateUpdate ()
	{
		if (!target)
			return;
			
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		
		// Damping times deltaTime is the lerp fraction, so at 60 fps 3 * 0.0167 ≈ 0.05 closes
		// about 5% of the remaining angle per frame; LerpAngle wraps across 360.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationDamping*Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);                
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);  
		  
		
	
		transform.position = target.position;  
		// This step sets the horizontal offset along the eased yaw; the height is replaced below.
		transform.position -= currentRotation * Vector3.forward * distance;  
		  
		
		// This floor overrides the eased height, so a low target still leaves the camera at y =
		// 60.
		if(currentHeight<60)
		{
			currentHeight = 60;
		}
		  
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		  
		transform.LookAt(target);               
	}
}
