/*
 * Helpers the tests drive the game through. Start zeroes LevelState's fail counter before
 * Play.Start, and Do runs each input line through Play.Do and joins what they return. The tests
 * run one at a time under the assembly attribute, since they share static game state.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Utiltiy;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene with a player's input, as the example's start does.</summary>
static class Game
{
    public static void Start(int level, int character = 0)
    {
        LevelState.resetfailCounter();
        Play.Start(level, character);
    }

    public static string Do(params string[] lines) { return string.Concat(lines.Select(Play.Do)); }

    public static GameObject Get(string name) { return Play.Find(name).gameObject; }

    public static T Of<T>(string name) { return Get(name).GetComponent<T>(); }

    public static bool Shown(string name) { return Get(name).activeInHierarchy; }

    public static string Sample([CallerFilePath] string here = "")
    {
        // From the caller's source path of this file, two GetDirectoryName steps climb from
        // tests/Game.cs to the folder above tests, and example/level1.txt is looked for there.
        return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(here)), "example", "level1.txt");
    }
}
