using UnityEngine;

public class BikeRotation : MonoBehaviour {
	
	public static float smoothFactor = -80f;			// Scales the tilt input into the target lean angle
	public static float MultiplyFactor= 3;	// How fast the bike turns toward the target angle
	
	
	// Use this for initialization
	
	void Start () {
	
	}
	
	void FixedUpdate()
	{
		//*************RIGHT KEY OR RIGHT TILT********************************************
		if (Input.GetKeyDown (KeyCode.RightArrow) || Input.acceleration.x >= 0  )
		{
			// Max Right Angle to take the Bike
			if (transform.rotation.z > -0.18 && GameManager.GameStart == true && GameManager.GameStart == true )
			{
				
				float YAngle = smoothFactor * Input.acceleration.x;				// Calculate Angle from acceleration
				Quaternion q = Quaternion.Euler(0, 0, YAngle);					// Make quaternion q
				transform.rotation = Quaternion.Slerp(transform.rotation, q,  MultiplyFactor * Time.deltaTime);	// Turn toward the target angle
			}  
		}
		
		//*************LEFT KEY OR LEFT TILT********************************************
		if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.acceleration.x < 0)
		{
			// Max Left Angle to take the Bike
			if (transform.rotation.z <  0.18 && GameManager.GameStart == true && GameManager.GameStart == true )
			{
				
				
				float YAngle = smoothFactor * Input.acceleration.x;				// Calculate Angle from acceleration
				Quaternion q = Quaternion.Euler(0, 0, YAngle);					// Make quaternion q
				transform.rotation = Quaternion.Slerp(transform.rotation, q,  MultiplyFactor * Time.deltaTime); // Turn toward the target angle
				
			}
		}
		
	}
}
