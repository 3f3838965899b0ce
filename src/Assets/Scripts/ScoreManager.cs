/*
 * Sits on an object in front of the player's bike. It hides its renderer while it is more than 350
 * units ahead of the object named MotorBike, and counts bullet hits by deactivating the bullet and
 * showing a hit effect. It awards 100 points when it touches a TakeOverDetector before game over.
 * It also holds the static GameOver flag that PlayerMovement reads and UiFunctions resets.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
    public static bool GameOver = false;
    private GameObject Bike;

    public  GameObject BulletEffect;
    private int BulletCount = 0;

    public AudioClip PassingBy;

  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        GameObject Bike = GameObject.Find("MotorBike");

        // Example: at z 500 with the bike at z 100, the gap of 400 is over 350, so the object is
        // hidden.
        if (transform.position.z - Bike.transform.position.z > 350)
        {
            GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GetComponent<Renderer>().enabled = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bullet")
        {
            BulletCount++;
            other.gameObject.SetActive(false);
       
            // A copy of the effect is spawned, and the scene's own effect object is also shown and
            // then hidden one second later by DisableIt.
            Instantiate(BulletEffect, BulletEffect.transform.position, Quaternion.identity);
            BulletEffect.gameObject.SetActive(true);
            Invoke("DisableIt", 1);
        } 
    
        // The score is only awarded while the game is running, so passes after the crash score
        // nothing.
        if (other.tag == "TakeOverDetector" && !GameOver)
        {
            GetComponent<AudioSource>().clip = PassingBy;
            GetComponent<AudioSource>().Play();
            GameManager.Score += 100;
            GameManager.Bonus = true;
            GameManager.BonusScore = 100;
        }
    }
   
    void DisableIt()
    {
        BulletEffect.gameObject.SetActive(false);
    }

}
