using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine stand-in with its own persistent folder, database file and storage folder, for
/// one test.
/// </summary>
public sealed class Stage : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "kids-stories-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>The example's sample data, copied so a test may change it.</summary>
    public static readonly string SampleData = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "example", "data");

    public Stage(bool sample = true)
    {
        Directory.CreateDirectory(Path.Combine(Folder, "persistent"));
        Directory.CreateDirectory(Path.Combine(Folder, "storage"));
        Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH", Path.Combine(Folder, "persistent"));
        Environment.SetEnvironmentVariable("STANDIN_DATABASE_FILE", Path.Combine(Folder, "database.json"));
        Environment.SetEnvironmentVariable("STANDIN_STORAGE_DIR", Path.Combine(Folder, "storage"));
        Environment.SetEnvironmentVariable("STANDIN_SCREEN_SIZE", null);
        Environment.SetEnvironmentVariable("STANDIN_LOG", Path.Combine(Folder, "Player.log"));
        if (sample)
        {
            File.Copy(Path.Combine(SampleData, "database.json"), DatabaseFile);
            foreach (var file in Directory.GetFiles(Path.Combine(SampleData, "storage")))
            {
                File.Copy(file, Path.Combine(Folder, "storage", Path.GetFileName(file)));
            }
        }
        Engine.Reset();
        // A new play session starts with fresh static fields, as the engine reloads them.
        typeof(OnlineLoadedStory).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public string DatabaseFile { get { return Path.Combine(Folder, "database.json"); } }

    public void Database(string json) { File.WriteAllText(DatabaseFile, json); }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
