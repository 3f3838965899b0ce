/*
 * Drives a traffic vehicle forward at vehiclesSpeed only while it is less than 230 units ahead of
 * "MotorBike", and deactivates it once it falls more than 20 units behind.
 */
using UnityEngine;

public class ColliderMovement : MonoBehaviour {

	float vehiclesSpeed =  70f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		GameObject go = GameObject.Find ("MotorBike");

		// Beyond 230 units ahead the vehicle waits at zero velocity until the bike comes closer.
		if (gameObject.transform.position.z - go.transform.position.z < 230f) {
			gameObject.GetComponent<Rigidbody>().velocity = new Vector3 (0f, 0f, vehiclesSpeed); 
		}
		else {
			gameObject.GetComponent<Rigidbody>().velocity = new Vector3 (0f, 0f, 0f); 
		}

		if (go.transform.position.z - gameObject.transform.position.z > 20f) { 
			vehiclesSpeed = 70f;
			gameObject.SetActive (false);
		}
	}

}
