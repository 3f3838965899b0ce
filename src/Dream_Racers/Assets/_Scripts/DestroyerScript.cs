using UnityEngine;

public class DestroyerScript : MonoBehaviour {
	private GameObject Bike ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider Other) { 

		if (Other.tag == "Traffic") { 
				
					Other.gameObject.SetActive (false);
				}
	}
		}
