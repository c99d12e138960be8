using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty scene; the engine's state is static.
public abstract class Host
{
    protected static readonly string SaveDir = Application.dataPath + "/StreamingAssets/SaveDate/";

    protected Host()
    {
        Engine.Scenes["Empty"] = () => { };
        SceneManager.LoadScene("Empty");
        Engine.Frame(0.02f);
        File.Delete(SaveDir + "Ranking.json");
    }

    protected static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}
