/*
 * Spawns one AI car five seconds after another script raises the static AIScripts.AiDestroy flag.
 * Update clears the flag and schedules SpawnAi; SpawnAi picks one of seven car types at random,
 * takes a car from that type's pool, and places and activates it at the spawner's position. Over
 * is shared between the two, so overlapping requests produce one car.
 */
using UnityEngine;

public class AiSpawnerScript : MonoBehaviour {
	
	public GameObject AiSpawner;
	/// <summary>
	/// Set on each request and cleared by the first SpawnAi that runs, so a second invoke within
	/// the five seconds spawns nothing.
	/// </summary>
	bool Over;
	

	/// <summary>
	/// One slot per car type, holding the last car taken from that type's pool.
	/// </summary>
	GameObject[] AiCars= new GameObject[7];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(AIScripts.AiDestroy == true)
		{
			Over =true; 
			// Clearing the flag here stops the next frame from scheduling another invoke.
			AIScripts.AiDestroy = false;
			Invoke ("SpawnAi", 5);
			
		}
		
	}
	
	void SpawnAi()
	{
		if(Over == true)
		{
			Over = false;
			// The integer overload excludes 7, so CarId is 0 to 6, one per slot and pool method.
			int CarId = Random.Range(0,7);
			Debug.Log(CarId);
			
			if(CarId==0)
			{	
				AiCars[0] = AiCarPoolerScript.current.GetPooledObjectType1();
				// The height is forced to 0 whatever the spawner's height; only x and z follow the
				// spawner.
				AiCars[0].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[0].transform.rotation = Quaternion.identity;
				AiCars[0].SetActive (true);
			}
			
			if(CarId==1)
			{
				AiCars[1] = AiCarPoolerScript.current.GetPooledObjectType2();
				AiCars[1].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[1].transform.rotation = Quaternion.identity;
				AiCars[1].SetActive (true);
			}
			
			if(CarId==2)
			{
				AiCars[2] = AiCarPoolerScript.current.GetPooledObjectType3();
				AiCars[2].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[2].transform.rotation = Quaternion.identity;
				AiCars[2].SetActive (true);
			}
			
			if(CarId==3)
			{
				AiCars[3] = AiCarPoolerScript.current.GetPooledObjectType4();
				AiCars[3].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[3].transform.rotation = Quaternion.identity;
				AiCars[3].SetActive (true);
			}
			
			if(CarId==4)
			{
				AiCars[4] = AiCarPoolerScript.current.GetPooledObjectType5();
				AiCars[4].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[4].transform.rotation = Quaternion.identity;
				AiCars[4].SetActive (true);			
			}
			
			if(CarId==5)
			{
				AiCars[5] = AiCarPoolerScript.current.GetPooledObjectType6();
				AiCars[5].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[5].transform.rotation = Quaternion.identity;
				AiCars[5].SetActive (true);
			}
			
			if(CarId==6)
			{
				AiCars[6] = AiCarPoolerScript.current.GetPooledObjectType7();
				AiCars[6].gameObject.transform.position = new Vector3(AiSpawner.transform.position.x, 0,AiSpawner.transform.position.z);
				AiCars[6].transform.rotation = Quaternion.identity;
				AiCars[6].SetActive (true);
			}		
		}
		
	}
}
