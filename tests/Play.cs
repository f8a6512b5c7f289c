using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes once, as the example does, and loads them for the tests.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Start();
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static bool Shown(string name)
    {
        return Engine.Find(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Engine.Find(name).GetComponent<Text>().text;
    }

    public static T Get<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }
}
