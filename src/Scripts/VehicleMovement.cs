/*
 * Drives a pooled obstacle vehicle forward along z relative to the object named "MotorBike",
 * counts bullet hits through trigger contacts, and wrecks it after more than 12 hits. OnEnable
 * resets speed, hit count, pose and effects each time the object is reactivated. OnTriggerEnter
 * raises BulletCount, and Update reads it to start the crash; Check then stops repeat crash
 * effects and further driving. Vehicles more than 20 units behind the target are reset and
 * deactivated. An object named "ColliderForVehicleInitialization" ignores bullets and is never
 * wrecked or deactivated.
 */
using UnityEngine;

public class VehicleMovement : MonoBehaviour
{
    Rigidbody rb;
    float vehiclesSpeed = 70f;
    int BulletCount;
    public GameObject Fire;
    public GameObject Explosion;
    public AudioClip BulletHitting;
    public AudioClip CrashAudio;
    /// <summary>
    /// Set once the vehicle is wrecked and cleared only by OnEnable.
    /// </summary>
    bool Check;
    public AnimationClip DestroyedAnim;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }
    void OnEnable()
    {
        rb = GetComponent<Rigidbody>();
        vehiclesSpeed = 70f;
        BulletCount = 0;
        Check = false;
        rb.velocity = new Vector3(0, 0, vehiclesSpeed);
        rb.angularVelocity = new Vector3(0, 0, 0);
        // A wreck may have tumbled under gravity, so height and rotation are restored before
        // reuse.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        transform.rotation = Quaternion.identity;
        Explosion.gameObject.SetActive(false);
    }
    void Update()
    {
        // if condition for when enough bullets have hit the vehicle
        if(BulletCount > 12 && gameObject.name != "ColliderForVehicleInitialization"  && Check == false)
        {
            if(Check == false)
            {
                GetComponent<AudioSource>().clip = CrashAudio;
                GetComponent<AudioSource>().Play();
                Check = true;
            }
            Fire.gameObject.SetActive(true);
            Explosion.gameObject.SetActive(true);
            // The collider stops being a trigger so the wreck collides physically while falling
            // and spinning.
            GetComponent<Rigidbody>().GetComponent<Collider>().isTrigger = false;
            rb.useGravity = true;
            rb.angularVelocity = new Vector3(100, -500, 10);
            vehiclesSpeed = 0;
            rb.velocity = new Vector3(0, rb.velocity.y, vehiclesSpeed);
            rb.AddForce(0, 7, 3, ForceMode.Impulse);
            gameObject.layer = LayerMask.NameToLayer("Layer2");
        }
        GameObject target = GameObject.Find("MotorBike");
        // drive straight while near the player, otherwise wait
        if(Check == false)
        {
            // Example: vehicle at z 1000 and target at 800 gives 200, under 230, so it drives at
            // 70; at z 1050 the gap is 250 and it waits.
            if(transform.position.z - target.transform.position.z < 230)
                rb.velocity = new Vector3(0, 0, vehiclesSpeed);
            else
                rb.velocity = new Vector3(0, 0, 0);
        }
        // if vehicle stays behind the player then gameobject is recycled back to pooler
        if(target.transform.position.z - this.transform.position.z > 20 && gameObject.name != "ColliderForVehicleInitialization")
        {
            // Restores trigger, gravity, layer and speed so the next activation starts from the
            // driving state.
            GetComponent<Rigidbody>().GetComponent<Collider>().isTrigger = true;
            rb.useGravity = false;
            this.gameObject.layer = LayerMask.NameToLayer("Layer1");
            vehiclesSpeed = 70;
            Fire.gameObject.SetActive(false);
            BulletCount = 0;
            this.gameObject.SetActive(false);
        }
        
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Bullet" && gameObject.name != "ColliderForVehicleInitialization")
        {
            GetComponent<AudioSource>().clip = BulletHitting;
            GetComponent<AudioSource>().Play();
            BulletCount = BulletCount + 1;
            other.gameObject.SetActive(false);
        }
        if(other.gameObject.tag == "Player")
        {
            // Touching the player ends the game only while the count is 12 or less, so a wrecked
            // vehicle does not.
            if(BulletCount <= 12)
            {
                ScoreManager.GameOver = true;
                PlayerMovement.FireFlag = true;
                GetComponent<Animation>().clip = DestroyedAnim;
                GetComponent<Animation>().Play();
                vehiclesSpeed = 0;
            }
        }
    }
}
