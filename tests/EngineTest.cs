using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: starts from a clean engine state (no objects, no saves, the game's static
/// state as at start-up) and plays the engine's part with frames and scene loads.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            if (go != null && go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
        PlayerPrefs.DeleteAll();
        ResetStatics();
        Frames(1);
    }

    /// <summary>
    /// The static fields of the game and the engine as they stand at start-up (time, input, scene,
    /// the game's singletons and flags), put back before every test.
    /// </summary>
    private static readonly List<(FieldInfo field, object value)> startUpStatics = new List<(FieldInfo, object)>();

    static EngineTest()
    {
        foreach (Type type in typeof(Level).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
        {
            if (type.ContainsGenericParameters) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!field.IsLiteral && !field.IsInitOnly) startUpStatics.Add((field, field.GetValue(null)));
        }
    }

    private static void ResetStatics()
    {
        foreach (var (field, value) in startUpStatics) field.SetValue(null, value);
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
    }

    /// <summary>
    /// Plays for the given game seconds in frames of 0.02 s of real time.
    /// </summary>
    protected static void Play(float seconds)
    {
        Frames(Mathf.CeilToInt(seconds / 0.02f));
    }

    /// <summary>
    /// Creates what the scene of that name holds when the game loads it.
    /// </summary>
    protected void OnScene(string sceneName, Action create)
    {
        UnityAction<Scene, LoadSceneMode> handler = (scene, mode) => { if (scene.name == sceneName) create(); };
        SceneManager.sceneLoaded += handler;
    }

    /// <summary>
    /// What the engine prints (its log and the exceptions it catches in scripts) while act runs.
    /// </summary>
    protected static string Printed(Action act) { return Capture(act, true); }

    /// <summary>
    /// What the engine prints to its error stream (the exceptions it catches) while act runs.
    /// </summary>
    protected static string Errors(Action act) { return Capture(act, false); }

    private static string Capture(Action act, bool withLog)
    {
        TextWriter output = Console.Out, error = Console.Error;
        var log = new StringWriter();
        if (withLog) Console.SetOut(log);
        Console.SetError(log);
        try { act(); }
        finally { Console.SetOut(output); Console.SetError(error); }
        return log.ToString();
    }

    /// <summary>
    /// The kayaker as the River01 scene holds it: body, animators, collider, the kayak child.
    /// </summary>
    protected static CharacterController Kayaker()
    {
        var kayaker = new GameObject("Kayaker");
        kayaker.AddComponent<Rigidbody2D>();
        kayaker.AddComponent<Animator>();
        kayaker.AddComponent<CircleCollider2D>();
        var cc = kayaker.AddComponent<CharacterController>();
        kayaker.AddComponent<CharacterAnimationController>();
        var kayak = new GameObject("Kayak");
        kayak.AddComponent<Animator>();
        kayak.AddComponent<TagKayak>();
        kayak.transform.SetParent(kayaker.transform);
        return cc;
    }

    protected static T Make<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    protected static T Add<T>(Component on) where T : Component
    {
        return on.gameObject.AddComponent<T>();
    }
}
