using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its scene, time and PlayerPrefs in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean state on the scenes as the example registers them, and ends with
/// no error logged, such as an exception thrown in a frame.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected static readonly List<string> logs = new List<string>();
    static readonly List<string> errors = new List<string>();

    static GameTest()
    {
        Scenes.Register();
        Application.logMessageReceived += (text, stack, type) => (type == LogType.Error ? errors : logs).Add(text);
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        _Constants.level = 1;
        _Constants.once = true;
        AdsManager.instance.rewardedVideoLoaded = false;
        logs.Clear();
        errors.Clear();
    }

    public void Dispose()
    {
        Assert.Empty(errors);
    }

    /// <summary>
    /// Loads the scene and runs its first frame, so its scripts have started.
    /// </summary>
    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Run(Time.fixedDeltaTime);
    }

    /// <summary>
    /// Two frames after a click: one for a load it asks for, one for the new scene to start.
    /// </summary>
    protected static void Step()
    {
        Host.Run(2 * Time.fixedDeltaTime);
    }

    protected static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Time.fixedDeltaTime)
        {
            Host.Run(Time.fixedDeltaTime);
        }
    }

    protected static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static GameObject[] Animals()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Where(g => g.GetComponent<AnimalDamage>() != null).ToArray();
    }
}
