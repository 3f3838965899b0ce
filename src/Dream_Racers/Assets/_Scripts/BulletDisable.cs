using UnityEngine;

public class BulletDisable : MonoBehaviour {


	private bool deactive  ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) { 

		if ( other.gameObject.tag == "Bullet")  {
		
			other.gameObject.SetActive (false);
		}
	}

}
