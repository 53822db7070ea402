using System;
using System.IO;
using UnityEngine;
using Xunit;

// the stand-in is one static world: tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with its own save folder, the host's scenes and assets registered.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        StandIn.Reset();
        StandIn.PersistentDataPath = saveDir;
        Scenes.Register();
    }

    public void Dispose()
    {
        StandIn.Reset();
        if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
    }
}
