using UnityEngine;

public class BikeAnimationOfRotaion : MonoBehaviour {
	
	private float Speed=10;
	
	// Use this for initialization
	void Start () {
	
		transform.Rotate(0, 0.2f, 0);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		 transform.Rotate(Vector3.up * (Speed * Time.deltaTime));
	}
}
