/*
 * Gives each test a fresh game. The constructor moves PlayerPrefs to a new temporary file, seeds
 * it, and resets time, input, ads, randomness and the scores URL. Open and Run pass scenes and
 * command lines to a Commands runner that writes to Output. Dispose unloads the scene and deletes
 * the prefs file.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game as the example runs it: PlayerPrefs in a temporary file, commands typed, what it logs kept.</summary>
public sealed class Play : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    readonly Commands game;

    public Play(params (string key, object value)[] prefs)
    {
        // A new GUID for each Play keeps one test's saved state out of the next, and DeleteAll
        // empties the prefs before seeding.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetString(key, (string)value);
        Environment.SetEnvironmentVariable("SCORES_URL", "http://127.0.0.1:9/");
        Time.timeScale = 1;
        Application.targetFrameRate = -1;
        Input.SetMouse(Vector3.zero, false);
        Input.touches = new Touch[0];
        Advertisement.nextResult = ShowResult.Finished;
        UnityEngine.Random.InitState(7);
        game = new Commands(Output);
    }

    public Play Open(string scene)
    {
        game.Open(scene);
        return this;
    }

    public void Run(params string[] lines)
    {
        foreach (string line in lines) game.Run(line);
    }

    public string Log => Output.ToString();

    public static GameObject Obj(string name) => Host.Objects.FirstOrDefault(g => g.name == name);

    public static T Find<T>() => Host.Objects.SelectMany(g => g.GetComponents<T>()).FirstOrDefault();

    public static string Text(string name)
    {
        GameObject go = Obj(name);
        // Looks for text in TextMeshPro first, then legacy Text, then InputField.
        return go.GetComponent<TMP_Text>()?.text ?? go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
    }

    /// <summary>
    /// Gives false, not an error, when no object has that name.
    /// </summary>
    public static bool Shown(string name) => Obj(name)?.activeInHierarchy == true;

    public void Dispose()
    {
        Host.Unload();
        game.Dispose();
        File.Delete(PlayerPrefs.path);
    }
}
