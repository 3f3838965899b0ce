using UnityEngine;

public class DestoryShell : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		// The object is hidden, not destroyed, two seconds after each enable, so it can be reused.
		Invoke ("DestroyIt",2);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void DestroyIt () {

		gameObject.SetActive (false);
	}
}
