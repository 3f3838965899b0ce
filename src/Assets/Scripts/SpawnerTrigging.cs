using UnityEngine;

public class SpawnerTrigging : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            VehicleInitializationScript.CallVehicleInitializer = true;
            gameObject.SetActive(false);
        }
    }
}
