/*
 * Spawns waves of traffic from pooled vehicle objects into lanes marked by the spawner transforms.
 * The first wave starts five seconds after the scene begins. Later waves start when other code
 * sets the static CallVehicleInitializer flag, which Update consumes once. Each wave picks one of
 * eleven vehicle patterns and one of four lane triples, sets the matching AIScripts.Lines entries
 * false, raises AIScripts.CalculateData, and places the vehicles plus one extra pooled object five
 * units along z from lane Two. A wave only starts while the player's speed is at least 0.5 and
 * ScoreManager.GameOver is false; otherwise the attempt is rescheduled.
 */
using UnityEngine;

public class VehicleInitializationScript : MonoBehaviour
{
    /// <summary>
    /// Spawn points indexed by lane. The lane triples below use indices 0 to 3, so at least four
    /// entries must be assigned. Only each spawner's x and z are read; y is always forced to 0.
    /// </summary>
    public GameObject[] spawner;
    /// <summary>
    /// Holds the extra pooled object placed in each wave; every wave overwrites it, so it only
    /// refers to the latest one.
    /// </summary>
    GameObject ColliderForInitialization;
    /// <summary>
    /// Set by other code to request a new wave; Update makes one attempt and clears it, so setting
    /// it twice before the next frame still gives a single attempt.
    /// </summary>
    public static bool CallVehicleInitializer = false;
    /// <summary>
    /// Whether the player is fast enough to spawn traffic; Update recomputes it every frame from
    /// PlayerMovement.speed.
    /// </summary>
    bool VehiclesFlag = true;
    void Start()
    {
        // The first wave is delayed five seconds. Invoke finds the method by its name string, so
        // this string and the one in the retry below must match the method name.
        Invoke("VehicleInitializer", 5);
    }
    void Update()
    {
        // condition for calling vehicle initializer function
        if(PlayerMovement.speed >= 0.5)
            VehiclesFlag = true;
        else
            VehiclesFlag = false;
        // The flag is cleared right after the call, so each request gives one attempt; a failed
        // speed or game-over check does not lose it, because VehicleInitializer then reschedules
        // itself.
        if(CallVehicleInitializer)
        {
            VehicleInitializer();
            CallVehicleInitializer = false;
        }
    }
    // function for calling traffic
    void VehicleInitializer()
    {
        // Slots 0, 1 and 2 correspond to lanes One, Two and Three; some patterns leave slot 1 or
        // slot 2 empty.
        GameObject[] obj = new GameObject[4];
        // Both gates must pass; if either fails, the else branch re-invokes this method with zero
        // delay, so it keeps retrying until the player is fast enough and the game is not over.
        if(VehiclesFlag && !ScoreManager.GameOver)
        {
            // Clearing the flag blocks a second wave in the same frame; the next Update recomputes
            // it from speed anyway.
            VehiclesFlag = false;
            // Random.Range with int arguments excludes the upper bound, so rand is 0 to 10, one
            // value per pattern branch below, each with probability 1/11.
            int rand = Random.Range(0, 11);
            // The default triple (0, 1, 2) is the same as the rand2 == 1 case; every possible
            // rand2 value reassigns all three anyway.
            int One = 0;
            int Two = 1;
            int Three = 2;
            // rand2 is 0 to 3 and chooses one of four lane triples of spawner indices; Two is not
            // always the lane between the others, e.g. rand2 == 0 gives One = 1, Two = 0, Three =
            // 3.
            int rand2 = Random.Range(0, 4);
            // choose lane for different calls
            if(rand2 == 0)
            {
                One = 1;
                Two = 0;
                Three = 3;
            }
            if(rand2 == 1)
            {
                One = 0;
                Two = 1;
                Three = 2;
            }
            if(rand2 == 2)
            {
                One = 1;
                Two = 2;
                Three = 3;
            }
            if(rand2 == 3)
            {
                One = 0;
                Two = 2;
                Three = 3;
            }
            // cases
            if(rand == 0)
            {
                // Pattern 0 spawns three vehicles. Every pattern sets the used lanes'
                // AIScripts.Lines entries false and raises AIScripts.CalculateData before taking
                // anything from the pools.
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                // Each vehicle comes from a type-specific pool and is moved to its lane's spawner
                // at height 0 with zero rotation. It is activated only after that, so it is
                // already in place when it becomes active.
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType21();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType2();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType5();
                // The lane-Three vehicle sits 2 units further along z than its spawner; other
                // patterns use 5, 8 or 10 for this lane, staggering it along z from the other two.
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 2);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                // Every pattern ends by placing one pool-11 object 5 units along z from lane Two's
                // spawner, whether or not lane Two got a vehicle. Example: with spawner[Two] at z
                // = 40, it lands at z = 45.
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                // On a GameObject, .gameObject returns the same object, so this activates it just
                // like the vehicles.
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 1)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType3();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType17();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType6();
                // An offset of 5 puts this vehicle at the same z as the pool-11 object, one lane
                // over.
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 5);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 2)
            {
                // Pattern 2 fills only lanes One and Three. Lane Two's Lines entry keeps its
                // previous value and obj[1] stays null, but the pool-11 object is still placed in
                // lane Two.
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType5();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType7();
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 3)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType7();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType8();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType4();
                // Offset 8: with spawner[Three] at z = 40, this vehicle starts at z = 48, three
                // units past the pool-11 object at 45.
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 8);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 4)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType12();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType13();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType14();
                // Patterns 4 to 7 all put the lane-Three vehicle 10 units along z from its
                // spawner.
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 10);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 5)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType15();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType16();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                // Pool 17 also supplies pattern 1's lane-Two vehicle; here it fills lane Three.
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType17();
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 10);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 6)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType18();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType19();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType20();
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 10);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 7)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.Lines[Three] = false;
                AIScripts.CalculateData = true;
                // Pattern 7 reuses pool 21 from pattern 0 and pool 4 from pattern 3 in the same
                // lane roles, with pool 22 in lane Two.
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType21();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType22();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                obj[2] = ObjectPoolerScript.current.GetPooledObjectType4();
                obj[2].transform.position = new Vector3(spawner[Three].transform.position.x, 0, spawner[Three].transform.position.z + 10);
                obj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[2].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 8)
            {
                // Patterns 8 to 10 spawn only two vehicles, in lanes One and Two, and leave lane
                // Three's Lines entry unchanged. Example: rand2 == 2 fills spawners 1 and 2 and
                // leaves spawner 3 open.
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.CalculateData = true;
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType1();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType23();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 9)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.CalculateData = true;
                // Pattern 9 pairs pools 2 and 3, which patterns 0 and 1 also use, here with their
                // lanes swapped to One and Two.
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType2();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType3();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
            if(rand == 10)
            {
                AIScripts.Lines[One] = false;
                AIScripts.Lines[Two] = false;
                AIScripts.CalculateData = true;
                // Pattern 10 pairs pools 13 and 16, the types patterns 4 and 5 place in lane Two.
                obj[0] = ObjectPoolerScript.current.GetPooledObjectType13();
                obj[0].transform.position = new Vector3(spawner[One].transform.position.x, 0, spawner[One].transform.position.z);
                obj[0].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[0].SetActive(true);
                obj[1] = ObjectPoolerScript.current.GetPooledObjectType16();
                obj[1].transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z);
                obj[1].transform.rotation = Quaternion.Euler(0, 0, 0);
                obj[1].SetActive(true);
                ColliderForInitialization = ObjectPoolerScript.current.GetPooledObjectType11();
                ColliderForInitialization.transform.position = new Vector3(spawner[Two].transform.position.x, 0, spawner[Two].transform.position.z + 5);
                ColliderForInitialization.transform.rotation = Quaternion.Euler(0, 0, 0);
                ColliderForInitialization.gameObject.SetActive(true);
            }
        }
        else
        {
            // Zero delay schedules another attempt instead of dropping the request; while
            // ScoreManager.GameOver stays true, this keeps rescheduling.
            Invoke("VehicleInitializer", 0);
        }
    }
}
