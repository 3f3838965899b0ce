// Starts the player in the test process as a new process would start it (every static back to its
// first value, empty prefs or a given prefs file), drives it with the player's own commands, and
// keeps what it prints. A test fails when a script throws.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests run one at a time because every game shares the same statics: Engine, PlayerPrefs and
/// the scripts' own.
/// </summary>
public abstract class Game : IDisposable
{
    protected StringWriter Output = new StringWriter();

    protected Game()
    {
        Start(null);
    }

    protected void Start(string prefsFile)
    {
        // Open generic types are skipped, since their statics cannot be set without type
        // arguments.
        foreach (Type t in typeof(Program).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            // Const and readonly statics are not touched here. A rerun static constructor still
            // assigns whatever it initializes.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null)
            {
                var rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
                ILGenerator il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, t.TypeInitializer);
                il.Emit(OpCodes.Ret);
                rerun.Invoke(null, null);
            }
        }
        PlayerPrefs.file = prefsFile;
        // A fixed seed makes the random traffic the same on every run, so the positions tests
        // check are repeatable.
        UnityEngine.Random.InitState(2026);
        // Output is redirected before Program.Start, so lines printed at startup, such as the
        // first analytics screen, are kept.
        Console.SetOut(Output);
        Program.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Do(command);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static GameObject Bike { get { return Find("MotorBike"); } }

    protected static GameObject Enemy
    {
        get { return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<AIScripts>() != null); }
    }

    protected static GameObject[] Active(string tag)
    {
        return Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    // A traffic car from the pool, put at x and dz ahead of the bike, as a wave puts its cars.
    protected static GameObject PlaceCar(float x, float dz)
    {
        GameObject car = ObjectPoolerScript.current.GetPooledObjectType1();
        car.transform.position = new Vector3(x, 0, Bike.transform.position.z + dz);
        car.SetActive(true);
        return car;
    }

    // From the main menu to a Desert race, past the mission panel.
    protected static void Race(string level = "Level1")
    {
        Do("press Play", "press Select", "press Desert", "press " + level, "wait 4.1");
    }

    // Tilts toward the enemy car a frame at a time, as a player following it would, until done.
    protected static bool Chase(Func<bool> done)
    {
        // The chase is capped at 2000 frames, so a car that is never reached ends the loop and
        // done() decides the result.
        for (int frame = 0; frame < 2000 && !done(); frame++)
        {
            float dx = Enemy.transform.position.x - Bike.transform.position.x;
            // The invariant format keeps a decimal point whatever the culture. For example, dx = 3
            // gives tilt 0.5, and dx = -0.4 gives -0.2.
            Do(FormattableString.Invariant($"tilt {Math.Clamp(dx / 2, -0.5f, 0.5f)}"));
        }
        return done();
    }

    public void Dispose()
    {
        // xUnit disposes after every test, so any script error counted during that test fails it.
        Assert.Equal(0, Engine.errors);
    }
}
