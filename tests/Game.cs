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

public abstract class Game : IDisposable
{
    protected StringWriter Output = new StringWriter();

    protected Game()
    {
        Start(null);
    }

    protected void Start(string prefsFile)
    {
        foreach (Type t in typeof(Program).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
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

    public void Dispose()
    {
        Assert.Equal(0, Engine.errors);
    }
}
