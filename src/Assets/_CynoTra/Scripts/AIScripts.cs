/*
 * Drives one AI traffic car along the road and handles its wreck and reset. Each frame Update
 * measures the car's z-distance to the object named "MotorBike", sets forward speed from that
 * distance and the player's speed, and slides it sideways toward a lane chosen from the shared
 * Lines flags. OnTriggerEnter counts bullet hits; once the count reaches the threshold, Update
 * throws the car with physics, then later shows smoke and deactivates it. OnEnable resets the car
 * so it can drive again after being deactivated.
 */
using UnityEngine;

public class AIScripts : MonoBehaviour {
	
	/// <summary>
	/// Hit count at which the tally from OnTriggerEnter makes Update wreck the car; it is static,
	/// so one change applies to every AI car.
	/// </summary>
	public static int BulletsForAiDestruction= 35;
	public GameObject Smoke;
	public GameObject AiExplosion;
	public GameObject BulletEffect;
	public AnimationClip AiAnim;
	private int bulletCount;
	public static float AiRightLeftSpeed = 0.25f;
	/// <summary>
	/// TrafficDetect, TargetLine, CalculateData, AiDestroy and Lines are static, so all AI cars
	/// share one lane target; the first instance whose Update sees CalculateData clears it for the
	/// others.
	/// </summary>
	public static bool TrafficDetect = false;
	private float DistanceBetweenAiAndBike;
	private float TargetX = 5F;
	public static int TargetLine;
	private float AiSpeed = 20f;
	public AudioClip BulletHitting;
	public AudioClip CrashAudio;
	public static bool CalculateData = false;
	public static bool AiDestroy =false;
	/// <summary>
	/// Stays true until the car is wrecked; it makes the wreck block run once and stops driving,
	/// lane changes and bullet counting afterwards.
	/// </summary>
	private bool flag = true;
	private Rigidbody rb;
	public Renderer rend;
	private Color Orig;
	private AudioSource audio;
	public static bool[] Lines = new bool[4];
	// Use this for initialization
	void Start () {
		
		Smoke.gameObject.SetActive(false);
		AiExplosion.gameObject.SetActive(false);
		
		flag = true;
		
		Orig=rend.material.color;
		
		rb = GetComponent<Rigidbody>();
		rb.useGravity = false;
		GetComponent<Collider>().isTrigger = true;
		rb.velocity = new Vector3 (0f,0f,AiSpeed);
		
		for (int i=0;i<Lines.Length;i++)
		{
			Lines[i]=true;
		}
		
		bulletCount=0;
	}
	/// <summary>
	/// Repeats Start's setup and also clears spin, height and rotation, so a car deactivated by
	/// DestroyItself comes back upright and drivable when re-enabled.
	/// </summary>
	void OnEnable()
	{
		Smoke.gameObject.SetActive(false);
		AiExplosion.gameObject.SetActive(false);
		
		flag = true;
		
		Orig=rend.material.color;
		
		rb = GetComponent<Rigidbody>();
		rb.useGravity = false;
		GetComponent<Collider>().isTrigger = true;
		rb.velocity = new Vector3 (0f,0f,AiSpeed);
		
		for (int i=0;i<Lines.Length;i++)
		{
			Lines[i]=true;
		}
		
		bulletCount = 0;
		
		rb.angularVelocity = new Vector3 (0,0,0);
		
		transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		transform.rotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject a = GameObject.Find("MotorBike");
		
		DistanceBetweenAiAndBike = transform.position.z - a.transform.position.z;
		
		if(bulletCount >= BulletsForAiDestruction)
		{
			
			GetComponent<AudioSource>().clip = CrashAudio;
			GetComponent<AudioSource>().Play();
		
			// The wreck runs once. Gravity and a solid collider let the spin and impulse below
			// throw the car; smoke appears after 2 seconds and the car is deactivated after 10.
			if(AiExplosion!=null && flag == true)
			{
				rend.material.color = Color.black;
				rb.useGravity = true;
				GetComponent<Collider>().isTrigger = false;
				AiExplosion.gameObject.SetActive(true);
				
				Invoke ("DisableIt", 2f);
				
				flag = false;
				
				// The bonus is given only when the kill count, read before the increment below,
				// has not reached the target.
				if(GameManager.EnemiesKilled !=GameManager.NoOfEnemiesToKill)	
				{
					GameManager.Score+=500;
					GameManager.Bonus = true;
					GameManager.BonusScore = 500;
				}
				
				bulletCount = 0;
				AiDestroy =true;
				AiSpeed = 0f;
				
				GameManager.EnemiesKilled++;
				rb.angularVelocity = new Vector3 (100,-500,10);
				
				rb.velocity = new Vector3 (0f, rb.velocity.y,AiSpeed);
				
			        rb.AddForce(0, 7, 3, ForceMode.Impulse);
				
				
				Invoke ("DestroyItself", 10f);
				
				
			}
			
		}
		
		
		else if(flag == true && GameManager.GameStart == true)
		{
			// This uses last frame's AiSpeed, and the branches below set the speed for the next
			// frame. Under 20 ahead, including behind the bike, the car keeps at least
			// MaxSpeed-10: MaxSpeed 100 and speed 85 give 90. Under 250 it runs near or above the
			// player, and farther away it stops.
			rb.velocity = new Vector3 (0f,0f,AiSpeed);
			
			if(transform.position.z - a.transform.position.z <20)
			{
		
				if(PlayerMovement.speed >= PlayerMovement.MaxSpeed-10)
				{
					AiSpeed = PlayerMovement.speed;
				}
		
				else
					AiSpeed = PlayerMovement.MaxSpeed - 10;
			}
			
			
			else if(transform.position.z - a.transform.position.z <250)
			{
				
				if(PlayerMovement.speed > PlayerMovement.MaxSpeed -20)
				{
					AiSpeed = Random.Range(PlayerMovement.MaxSpeed-20,PlayerMovement.MaxSpeed-10);	
				}
				
				else
					AiSpeed = Random.Range(PlayerMovement.speed + 40f, PlayerMovement.speed + 50);	
			}
			
			else
				AiSpeed = 0f;
		
		}
		
	
		if(CalculateData == true && flag == true)
		{
			TrafficDetect =true;
			
			CalculateData = false;
			
			// Picks the highest lane index still true. When all are true, as after the reset
			// below, TargetLine is 3 and TargetX becomes 1.2.
			for(int i=0;i<Lines.Length;i++)
			{
				if(Lines[i] == true)
				{
					TargetLine=i;
				}
			}
			
			for(int i=0;i<Lines.Length;i++)
			{
				Lines[i]=true;
			}
		}
		
		
		if(TrafficDetect==true && AiSpeed > 0f && flag == true)
		{ 
			
			if(TargetLine == 0)
			{
				TargetX = 10.4F;
				
			}
			
			if(TargetLine == 1)
			{
				TargetX = 7.54F;
				
			}
			
			if(TargetLine == 2)
			{
				TargetX = 4.3F;
			}
			
			if(TargetLine == 3)
			{
				TargetX = 1.2F;
			}
			
			
			// Steps AiRightLeftSpeed per frame and ends the move on the step that reaches or
			// passes TargetX. From x 4.0 toward 4.3 the car goes to 4.25, then 4.5.
			if(transform.position.x < TargetX)
			{
				if(transform.position.x + AiRightLeftSpeed >= TargetX)
				{
					TrafficDetect = false;
				}
				
				transform.Translate (AiRightLeftSpeed,0,0);
			} 
			
			if(TargetX < transform.position.x)
			{
				
				if(transform.position.x - AiRightLeftSpeed <= TargetX)
				{
					TrafficDetect=false;
				}
				
				transform.Translate (-AiRightLeftSpeed,0,0);
			} 
			
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		// Counts a bullet only while the car is alive and at most 220 ahead, using the distance
		// from the last Update. A clone of BulletEffect is spawned at the template's position, and
		// the template itself is also activated.
		if(other.tag == "Bullet" && DistanceBetweenAiAndBike <= 220 && flag == true)
		{
			GetComponent<AudioSource>().clip = BulletHitting;
			GetComponent<AudioSource>().Play();
				
			other.gameObject.SetActive(false);
				
			Instantiate (BulletEffect, BulletEffect.transform.position, Quaternion.identity);
			BulletEffect.gameObject.SetActive (true);
			bulletCount++;
			
		}
		
	}
	
	/// <summary>
	/// Undoes the wreck's colour and physics before deactivating, so the car returns with its
	/// original look when re-enabled.
	/// </summary>
	private void DestroyItself()
	{
		rb.useGravity = false;
		GetComponent<Collider>().isTrigger = true;
		rend.material.color = Orig;
		gameObject.SetActive (false);
	}
	
	private void DisableIt()
	{
		Smoke.gameObject.SetActive(true);
	}
}
