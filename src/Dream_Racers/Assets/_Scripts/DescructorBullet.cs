using UnityEngine;

public class DestoryShell : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("DestroyIt",2);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void DestroyIt () {

		Invoke ("DestroyIt",1);
		gameObject.SetActive (false);
	}
}
