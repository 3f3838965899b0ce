using UnityEngine;

public class EnvironmentRemoval : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider Other)
	{
		if (Other.gameObject.tag == "Destructor") 

		{
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}


}
