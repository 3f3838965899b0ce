/*
 * Reads the saved "SelectedBike" index (default 0), sets PlayerMovement.MaxSpeed from a fixed
 * table and activates the matching bike.
 */
using UnityEngine;

public class BikeToPlayWith : MonoBehaviour {


	public GameObject[] Bike ; 
	
	private int BikeNumber;

	
	// Use this for initialization
	void Start () {
		BikeNumber = PlayerPrefs.GetInt ("SelectedBike",0); 

		// Indices 0 to 8 map to speeds from 130 to 160, for example index 4 gives 145. Any other
		// value leaves MaxSpeed unchanged.
		switch (BikeNumber) { 
		case 0:
			PlayerMovement.MaxSpeed = 130f; 
			break;
		case 1:
			PlayerMovement.MaxSpeed = 135f; 
			break;
		case 2:
			PlayerMovement.MaxSpeed = 140f; 
			break;
		case 3:
			PlayerMovement.MaxSpeed = 140f; 
			break;
		case 4:
			PlayerMovement.MaxSpeed = 145f; 
			break;
		case 5:
			PlayerMovement.MaxSpeed = 150f; 
			break;
		case 6:
			PlayerMovement.MaxSpeed = 155f; 
			break;
		case 7:
			PlayerMovement.MaxSpeed = 155f; 
			break;
		case 8:
			PlayerMovement.MaxSpeed = 160f; 
			break;
		}


		// Bike must have an entry at the stored index, in the same order as the selection menu.
		Bike [BikeNumber].gameObject.SetActive (true); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
