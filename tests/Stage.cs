using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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

    /// <summary>Sets one value of the database, at a path such as "StoryLibary/S1/Setting/UpdateNumber".</summary>
    public void Set(string path, JsonNode value)
    {
        var root = JsonNode.Parse(File.ReadAllText(DatabaseFile));
        var keys = path.Split('/');
        var node = root;
        foreach (var key in keys.Take(keys.Length - 1)) node = node[key];
        node[keys[keys.Length - 1]] = value;
        File.WriteAllText(DatabaseFile, root.ToJsonString());
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static bool Shown(string path)
    {
        try { return Game.Find(path) != null; }
        catch (ArgumentException) { return false; }
    }

    /// <summary>The text a label or a field shows.</summary>
    public static string TextOf(string path)
    {
        var g = Game.Find(path);
        return g.GetComponent<InputField>()?.text ?? g.GetComponent<Text>().text;
    }

    public static T Of<T>(string path) { return Game.Find(path).GetComponent<T>(); }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
