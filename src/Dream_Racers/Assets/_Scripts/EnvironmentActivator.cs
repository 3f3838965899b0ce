/*
 * When a "Player"-tagged collider enters this trigger, takes a pooled object from
 * ObjectPoolerScript.current and activates it at x 24, y -0.7 and environmentSpawner's z, with no
 * rotation.
 */
using UnityEngine;

public class EnvironmentActivator : MonoBehaviour 
{
	public GameObject environmentSpawner ; 
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")  
		{
			GameObject ObjectType1 = ObjectPoolerScript.current.GetPooledObjectType10();
			ObjectType1.transform.position = new Vector3(24f,-0.7f,environmentSpawner.transform.position.z);
			ObjectType1.transform.rotation = Quaternion.identity;
			ObjectType1.SetActive(true);

		}
	}
}
