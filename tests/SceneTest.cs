using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected Scene scene;

    /// <summary>Starts the scene afresh from the given save file and runs it (by default until loaded).</summary>
    protected void Start(string playerPrefs = "Coin=1500\nDia=30\nBestPlanetIndex=1\nCurrentPlanetIndex=1\n", float seconds = 1f)
    {
        Engine.Reset();
        File.WriteAllText("playerprefs.txt", playerPrefs);
        scene = Scene.Build();
        Scene.Run(seconds);
    }
}
