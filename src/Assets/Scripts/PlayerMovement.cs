/*
 * Drives the player's bike on every physics step. Forward speed is the shared static speed. The
 * SpeedInc, SpeedDec and Break flags, which UiFunctions' speed buttons set, push it up, ease it
 * down toward 50 or cut it toward 30. Sideways motion comes from the arrow keys or the device
 * tilt, and tilt is scaled by a steering factor that grows with speed. Holding F or the fire
 * button sets FireHo, which starts the gun animation and a BulletFiring loop that reschedules
 * itself. When ScoreManager.GameOver turns true, a one-shot crash sequence stops the bike, plays
 * the crash sound and shows fire for one second.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// True while the fire control is held. It is set by the F key in Update and FixedUpdate and by
    /// UiFunctions.Firing and FiringOff, and BulletFiring checks it before each shot.
    /// </summary>
    public static bool FireHo;
    /// <summary>
    /// Accelerate mode. UiFunctions' SpeedUp, SpeedDown and BreakFunction each leave exactly one of
    /// SpeedInc, SpeedDec and Break true.
    /// </summary>
    public static bool SpeedInc;
    public static bool Break;
    public AnimationClip FiringAnim;
    public AnimationClip FiringOffAnim;
    public GameObject Gun;
    public GameObject BulletEffect;
    public GameObject Fire;
    public GameObject BulletSpawner;
    public GameObject BreakLight;
    public GameObject BikeRacing;

    /// <summary>
    /// Holds the pooled bullet most recently placed by BulletFiring.
    /// </summary>
    private GameObject bullet;
    private GameObject Shell;

    public AudioClip BikeStartSound;
    public AudioClip CrashAudio;

    private Rigidbody rb;

    private float leftLerp = 1;
    private float rightLerp = 1;

    /// <summary>
    /// Multiplies the tilt reading into sideways velocity. For example, at speed 100 it is 25, so a
    /// tilt of 0.5 gives an x velocity of 12.5.
    /// </summary>
    private float TranslationFactor = 15f;

    /// <summary>
    /// True while the gun is idle. Clearing it when firing starts means the animation and the
    /// BulletFiring loop start once per press. UiFunctions.FiringOff also clears it, which makes
    /// the next step play the firing-off animation and hide the muzzle effect.
    /// </summary>
    public static bool flag = true;
    /// <summary>
    /// Coasting mode is the starting mode, so SpeedUp and BreakFunction are accepted from the first
    /// press.
    /// </summary>
    public static bool SpeedDec = true;
    /// <summary>
    /// Forward z velocity shared with other scripts. UiFunctions sets it back to 20 when leaving a
    /// track, because statics survive scene loads.
    /// </summary>
    public static float speed = 20;
    /// <summary>
    /// Acceleration is only applied while speed is at or below this value, so speed can pass it by
    /// one step's increment. For example, with a 0.02 s step, 119.9 becomes 122.9.
    /// </summary>
    public static float MaxSpeed = 120;
    /// <summary>
    /// Lets the crash sequence run once per game over instead of on every physics step.
    /// </summary>
    public static bool FireFlag = true;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();

        // The start sound is delayed 0.2 s on the bike's own AudioSource. The crash sound and the
        // coasting volume reuse the same source.
        GetComponent<AudioSource>().clip = BikeStartSound;
        GetComponent<AudioSource>().PlayDelayed(.2f);

    }
    
    void FixedUpdate () {
        // While GameOver stays true, the main block below is skipped, so the zero velocity set
        // here stays in place.
        if (ScoreManager.GameOver && FireFlag)
        {
            BikeRacing.gameObject.SetActive(false);
            GetComponent<AudioSource>().clip = CrashAudio;
            GetComponent<AudioSource>().Play();
            rb.velocity = new Vector3(0, 0, 0);
            Fire.gameObject.SetActive(true);
            // After one second, RemoveFire hides the fire and stops the crash audio.
            Invoke("RemoveFire", 1);
            FireFlag = false;
            speed = 50;
        }
        if (!GameManager.GameStart)
        {
            BikeRacing.gameObject.SetActive(false);
        }
        if (!ScoreManager.GameOver)
        {          
            // The thresholds run in order, so above 140 the last block overwrites the values set
            // for above 80. Between 60 and 80 only the steering factor goes back to 15; the AI and
            // rotation values keep what was last set.
            if (speed > 60 && speed <= 80)
            {

                TranslationFactor = 15f;

            }

            if (speed > 80)
            {
                AIScripts.AiRightLeftSpeed = .35f;
                TranslationFactor = 25f;
                BikeRotation.smoothFactor = -62f;
                BikeRotation.MultiplyFactor = 3;
            }
            // With MaxSpeed at its initial 120, acceleration stops near 123, so this branch needs
            // MaxSpeed raised above 140.
            if (speed > 140)
            {
                AIScripts.AiRightLeftSpeed = .4f;
                TranslationFactor = 33f;
                BikeRotation.smoothFactor = -72f;
                BikeRotation.MultiplyFactor = 3.5f;
            }

            //left and right 
            if (Input.GetKey(KeyCode.RightArrow))
            {
                // Arrow keys move the transform 0.08 units per physics step, only after the game
                // starts and only while x is inside 0.3 to 11.8.
                if (transform.position.x < 11.8f)
                {
                    if (GameManager.GameStart)
                    {
                        transform.Translate(.08f, 0, 0);
                    }                   
                }
            }

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (transform.position.x > .3f)
                {
                    if (GameManager.GameStart)
                    {
                        transform.Translate(-.08f, 0, 0);
                    }
                }
            }


            // Between them, these two branches set the velocity on every step while playing, so z
            // is always speed. A reading of exactly 0 falls in the first branch. Before GameStart
            // the else branches still set the forward velocity to speed.
            if (Input.acceleration.x >= 0 && !ScoreManager.GameOver)
            {
                if (transform.position.x < 11.8f && Input.acceleration.x >= 0 && GameManager.GameStart)
                {
                    rb.velocity = new Vector3(TranslationFactor * Input.acceleration.x, 0, speed);
                }
                else {
                    rb.velocity = new Vector3(0, 0, speed);
                }
            }

            if (Input.acceleration.x < 0 && !ScoreManager.GameOver)
            {
                if (transform.position.x > .3f && Input.acceleration.x < 0 && GameManager.GameStart)
                {
                    rb.velocity = new Vector3(TranslationFactor * Input.acceleration.x, 0, speed);
                }
                else {
                    rb.velocity = new Vector3(0, 0, speed);
                }
            }

            if (Input.GetKeyDown(KeyCode.F))
            {
                //firing goes on while the key is held
                FireHo = true;
            }
            if (Input.GetKeyUp(KeyCode.F))
            {
                FireHo = false;
            }

            // The gun animation and the first shot start only on the step where flag is still
            // true.
            if (FireHo && speed > 0f)
            {
                //start firing
                if (flag && GameManager.GameStart && !ScoreManager.GameOver)
                {
                    Gun.GetComponent<Animation>().clip = FiringAnim;
                    Gun.GetComponent<Animation>().Play();
                    flag = false;
                    // A zero delay schedules the first shot; after that, BulletFiring reschedules
                    // itself.
                    Invoke("BulletFiring", 0);
                }
            }

            else
            if (!flag && GameManager.GameStart)
            {
                flag = true;
                Gun.GetComponent<Animation>().clip = FiringOffAnim;
                Gun.GetComponent<Animation>().Play();

                BulletEffect.gameObject.SetActive(false);
            }          

            //Speed Increase and Decrease
            if (SpeedInc && GameManager.GameStart)
            {
                BikeRacing.gameObject.GetComponent<AudioSource>().volume = 1f;
                if (speed > 60 && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.SetActive(true);
                }
                    
                    BreakLight.gameObject.SetActive(false);
                if (speed <= MaxSpeed)
                {
                    speed += 150 * Time.deltaTime;
                }
            }

            // Coasting decays speed at 15 units per second and holds it at 50. Entering this mode
            // below 50, for example at the starting 20 or at 30 after braking, snaps speed
            // straight to 50. The racing sound is muted below 100 and hidden below 80.
            if (SpeedDec && GameManager.GameStart)
            {
                GetComponent<AudioSource>().volume = .5f;
                if(speed < 100 && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.GetComponent<AudioSource>().volume = 0f;
                }
                    
                if (speed < 80 && !ScoreManager.GameOver)
                {
                    BikeRacing.gameObject.SetActive(false);
                }
                BreakLight.gameObject.SetActive(false);
                if (speed >= 50)
                {
                    speed -= 15 * Time.deltaTime;
                }
                if (speed < 50)
                {
                    speed = 50;
                }
            }

            // Braking removes 250 units per second down to a floor of 30. The brake light stays on
            // until accelerate or coast mode turns it off.
            if (Break && GameManager.GameStart)
            {
                BreakLight.gameObject.SetActive(true);
                if (speed >= 30f)
                {
                    speed -= 250 * Time.deltaTime;
                }
                if(speed < 30)
                {
                    speed = 30;
                }
                
            }
        }
    }

    void Update () {
        //the key-down and key-up are read every frame too: FixedUpdate misses them in a frame with no physics step
        if (Input.GetKeyDown(KeyCode.F))
        {
            FireHo = true;
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            FireHo = false;
        }
    }

    /// <summary>
    /// Invoked one second after the crash.
    /// </summary>
    void RemoveFire()
    {
        Fire.gameObject.SetActive(false);
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Fires one shot and, while FireHo stays true, schedules itself again 0.1 s later. This gives
    /// ten shots a second, and the chain stops at the first call that finds FireHo false.
    /// </summary>
    void BulletFiring()
    {
        if (FireHo)
        {
            BulletSpawner.gameObject.SetActive(true);
            BulletEffect.gameObject.SetActive(true);
            bullet = ObjectPoolerScript.current.GetPooledObjectType9();
            // Above speed 80 the bullet starts 3 units further forward than the spawner.
            if (speed <= 80)
            {
                bullet.transform.position = BulletSpawner.transform.position;
            }
            else
            {
                bullet.transform.position = new Vector3(BulletSpawner.transform.position.x, BulletSpawner.transform.position.y, BulletSpawner.transform.position.z + 3);
            }
            
            bullet.transform.rotation = Quaternion.identity;
            bullet.SetActive(true);
            // Bullets always fly at a fixed 350 units per second along z, whatever the bike's
            // speed.
            bullet.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 350);

            //shell throw
            Shell = ObjectPoolerScript.current.GetPooledObjectType24();
            // The shell's velocities are cleared before activation, then it is thrown sideways and
            // up. Its z velocity is speed minus 40; at speed 100 that is 60, so it falls behind a
            // bike moving at 100.
            if (Shell != null)
            {
                Shell.transform.position = BulletSpawner.transform.position;
                Shell.transform.rotation = Quaternion.identity;
                Shell.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                Shell.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
                Shell.gameObject.SetActive(true);
                Shell.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(4, 1, speed-40);
                Shell.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 35, 50);
            }

            Invoke("BulletFiring", .1f);
        }
    }

    void DestroyIt()
    {
    }
}
