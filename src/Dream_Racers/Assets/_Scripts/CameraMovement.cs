/*
 * Each frame the camera follows the selected bike 4 units behind it. It also drags the traffic
 * spawners, the destroyers and the environment spawner along at fixed z offsets, so objects appear
 * ahead of the bike and are cleared behind it. The field of view widens while
 * PlayerMovement.SpeedInc is set and narrows on SpeedDec or Break. Once ScoreManager.GameOver is
 * set, following stops: the camera is held at height 1 and moved by speed on y and z each frame
 * until Stop sets speed to 0.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	
	public GameObject EnvironmentSpawner;
	public GameObject[] Destroyer; 
	public GameObject[] spawner;
	public GameObject[] Bike;

	private int BikeNumber; 

    /// <summary>
    /// Per-frame step used only after game over; Stop sets it to 0.
    /// </summary>
    private float speed = 1.2f;
	
	// Use this for initialization
	void Start () {
	
		BikeNumber = PlayerPrefs.GetInt ("SelectedBike",0); 

		Bike [BikeNumber].gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {

        if (ScoreManager.GameOver) {

            transform.position = new Vector3(transform.position.x, 1f, transform.position.z);
            transform.Translate(0f, speed, speed);
            Invoke("Stop", 1f);
        }
        else
        {


            // The view widens at 30 degrees per second (0.5 per frame at 60 fps) and narrows at 10
            // per second. The test happens before the step, so the value can pass 60 or drop below
            // 48 by one frame's change.
            if (PlayerMovement.SpeedInc == true && GetComponent<Camera>().fieldOfView <= 60f)

            {

                GetComponent<Camera>().fieldOfView += 30f * Time.deltaTime;

            }

            else if (PlayerMovement.SpeedDec == true && GetComponent<Camera>().fieldOfView >= 48f || PlayerMovement.Break == true && GetComponent<Camera>().fieldOfView >= 48f)
            {

                GetComponent<Camera>().fieldOfView -= 10f * Time.deltaTime;

            }


            // The integer Random.Range excludes its upper bound, so the offset is 210 to 224. One
            // value is shared by spawners 0 to 3 in this frame.
            int Rand = Random.Range(210, 225);



            // x follows the bike and z stays 4 behind it, while the camera's own height is kept.
            transform.position = new Vector3(Bike[BikeNumber].transform.position.x, transform.position.y, Bike[BikeNumber].transform.position.z - 4f);


            spawner[0].transform.position = new Vector3(spawner[0].transform.position.x, 0f, Bike[BikeNumber].transform.position.z + Rand);
            spawner[1].transform.position = new Vector3(spawner[1].transform.position.x, 0f, Bike[BikeNumber].transform.position.z + Rand);
            spawner[2].transform.position = new Vector3(spawner[2].transform.position.x, 0f, Bike[BikeNumber].transform.position.z + Rand);
            spawner[3].transform.position = new Vector3(spawner[3].transform.position.x, 0f, Bike[BikeNumber].transform.position.z + Rand);
            // Placed at a fixed 240 units ahead of the bike, not at the random offset.
            spawner[4].transform.position = new Vector3(spawner[3].transform.position.x, 0f, Bike[BikeNumber].transform.position.z + 240f);



            // The destroyers sit 100 units behind and 300 units ahead of the bike on z.
            Destroyer[0].transform.position = new Vector3(0f, 0f, Bike[BikeNumber].transform.position.z - 100f);
            Destroyer[1].transform.position = new Vector3(0f, 0f, Bike[BikeNumber].transform.position.z + 300f);



            // Kept 695 units ahead of the bike.
            EnvironmentSpawner.transform.position = new Vector3(0f, 0f, Bike[BikeNumber].transform.position.z + 695f);

        }
	}

    /// <summary>
    /// Invoked 1 second after Update calls Invoke during game over, this freezes the camera.
    /// </summary>
    void Stop() {

        speed = 0f;
    }
}
