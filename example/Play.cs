/*
 * Drives the built scene from text commands and reports what a player would notice. Start resets
 * Engine, registers the scenes, sets the level and character, loads the level and runs a short
 * first wait. Do parses a line, runs its command and advances one frame. It then compares each
 * watched value with the last one printed in seen and prints only the changes. Start must come
 * first: it clears seen, so its report lists every value, and Do's lookups need the loaded scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utiltiy;

/// <summary>
/// The player's input, one command a line, run against the loaded scene; after each command it tells what
/// changed of what a player watches: the hint, the texts, the hand button and name label, each pop-up and
/// window, the scene, the level's end and the saved progress.
/// </summary>
public static class Play
{
    /// <summary>
    /// Maps each watched key to the value last printed for it.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();

    /// <summary>Loads the level scene for LEVEL and CHARACTER, as the game's menus would, and runs its first frame.</summary>
    public static string Start(int level, int character)
    {
        Engine.Reset();
        LevelScene.Register();
        LevelState.CurrentLevel = level;
        gameplay.count = character;
        seen = new Dictionary<string, string>();
        SceneManager.LoadScene(LevelScene.Name);
        // This runs Engine.Run(0.02 - FrameTime) plus the frame Do adds; seen is empty, so every
        // watched value is printed.
        return Do("wait 0.02");
    }

    public static string Do(string line)
    {
        List<string> words = Split(line);
        // A blank line prints nothing and advances no frame.
        if (words.Count == 0) return string.Empty;
        // The words after the command are rejoined with single spaces, so show "menu drop point"
        // gives rest = menu drop point.
        string rest = string.Join(" ", words.Skip(1));
        StringBuilder output = new StringBuilder();
        switch (words[0])
        {
            case "look":
                // look turns the centre ray's camera to face the named object.
                FindObjectOfLevel<raycaster>().camera.transform.LookAt(Find(rest).position);
                break;
            case "walk":
                // walk A moves the player onto A, and walk A B moves B; it is an instant move, not
                // walking.
                Find(words.Count > 2 ? words[2] : "Player").position = Find(words[1]).position;
                break;
            case "call":
                // The optional fourth word is passed to the method as a string.
                output.Append(Call(Find(words[1]).gameObject, words[2], words.Count > 3 ? words[3] : null));
                break;
            case "click":
                Engine.Click(Number(words[1]), Number(words[2]));
                break;
            case "stick":
                EasyJoystick stick = FindObjectOfLevel<EasyJoystick>();
                // With two numbers the stick is held at that vector; with none it is released.
                if (words.Count > 2) stick.Hold(new Vector2(Number(words[1]), Number(words[2])));
                else stick.Release();
                break;
            case "key":
                // The key name is matched ignoring case. The extra frame here plus the one after
                // the switch gives the key two frames.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                Engine.Frame();
                break;
            case "wait":
                // FrameTime is subtracted because one more frame follows, so wait 1 covers about
                // one second in all.
                Engine.Run(Number(words[1]) - Engine.FrameTime);
                break;
            case "show":
                output.Append(Show(Find(rest).gameObject));
                break;
            default:
                // An unknown command returns at once, with no frame and no report.
                return "  unknown command: " + words[0] + "\n";
        }
        Engine.Frame();
        foreach (KeyValuePair<string, string> watched in Watched())
        {
            // A value is printed only if it is new or differs from what seen holds.
            if (seen.TryGetValue(watched.Key, out string before) && before == watched.Value) continue;
            seen[watched.Key] = watched.Value;
            output.Append("  ").Append(watched.Key).Append(": ").Append(watched.Value).Append('\n');
        }
        return output.ToString();
    }

    /// <summary>Words split at spaces; a name with spaces goes in double quotes.</summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        // Splitting at quotes leaves quoted text at odd indices, kept whole. For look "menu drop
        // point", the parts are look, menu drop point and an empty tail.
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
            if (i % 2 == 1) words.Add(parts[i]);
            else words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        return words;
    }

    /// <summary>
    /// The invariant culture makes 0.5 parse the same in every locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Passing true includes inactive objects, so a disabled component is still found.
    /// </summary>
    static T FindObjectOfLevel<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(true).FirstOrDefault(); }

    /// <summary>The object of that name, an active one first; "Parent/Child" names a child.</summary>
    public static Transform Find(string name)
    {
        // Only the first slash splits. For InnerDoor/Outside, InnerDoor is found by name and
        // Outside looked up under it with Transform.Find.
        string[] path = name.Split(new[] { '/' }, 2);
        Transform found = UnityEngine.Object.FindObjectsOfType<Transform>(true)
            .Where(t => t.name == path[0]).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found != null && path.Length > 1) found = found.Find(path[1]);
        // This throws both for an unknown name and for a missing child.
        if (found == null) throw new ArgumentException("no object named " + name);
        return found;
    }

    /// <summary>A public method of a component of the object, as a scene's button or animation event calls it.</summary>
    static string Call(GameObject target, string method, string argument)
    {
        foreach (Component c in target.GetComponents<Component>())
        {
            // The parameter list must match exactly: no argument needs a parameterless method, and
            // one argument needs a single string parameter.
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null,
                argument == null ? Type.EmptyTypes : new[] { typeof(string) }, null);
            if (m == null) continue;
            // The first component with a matching method is called. An exception is unwrapped to
            // its inner message.
            try { m.Invoke(c, argument == null ? null : new object[] { argument }); }
            catch (TargetInvocationException e) { return "  " + c.GetType().Name + "." + method + " failed: " + e.InnerException.Message + "\n"; }
            return string.Empty;
        }
        return "  no component of " + target.name + " has " + method + "\n";
    }

    /// <summary>What a player sees of the object: on or off, where, which way, and each component's state.</summary>
    public static string Show(GameObject g)
    {
        StringBuilder s = new StringBuilder();
        // The object is reported as active, as set active under a parent that is off, or as set
        // inactive itself.
        s.Append("  ").Append(g.name).Append(": ").Append(g.activeInHierarchy ? "active" : g.activeSelf ? "inactive (parent off)" : "inactive")
            .Append(", at ").Append(g.transform.position).Append(", facing ").Append(g.transform.eulerAngles).Append('\n');
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is Transform) continue;
            // A component type that overrides ToString is reported by that; otherwise Behaviours
            // and Colliders show on or off, and other components show blank.
            bool told = c.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(UnityEngine.Object);
            string state = c is Behaviour b ? (b.enabled ? "on" : "off") : c is Collider col ? (col.enabled ? "on" : "off") : string.Empty;
            s.Append("    ").Append(c.GetType().Name).Append(": ").Append(told ? c.ToString() : state).Append('\n');
        }
        return s.ToString();
    }

    static IEnumerable<KeyValuePair<string, string>> Watched()
    {
        // The scene is reported on every step; the level entries only while a LevelManager exists.
        yield return Pair("scene", SceneManager.GetActiveScene().name);
        LevelManager lm = FindObjectOfLevel<LevelManager>();
        if (lm != null)
        {
            GameManagerMaster gm = lm.m_GameManager.GetComponent<GameManagerMaster>();
            raycaster ray = lm.m_groundPlayer.GetComponent<raycaster>();
            yield return Pair("hint", Quote(lm.m_GameManager.GetComponent<pickdrop>().uper_text.text));
            yield return Pair("start text", Quote(lm.m_StartText.text));
            yield return Pair("instruction", Quote(lm.m_InsText.text));
            yield return Pair("tutorial text", Quote(lm.Tutorialtext.text));
            yield return Pair("timer", Quote(lm.m_TimeText.text));
            yield return Pair("hand button", Shown(ray.hud.GetComponent<hudbutton>().handbtn));
            // The label counts as red when its green channel is below 0.5.
            yield return Pair("name label", Quote(ray.name.text) + (ray.name.color.g < 0.5f ? " (red)" : string.Empty));
            yield return Pair("tutorial panel", Shown(lm.tutorialPanel));
            yield return Pair("start pop-up", Shown(gm.m_StartPopUp));
            yield return Pair("instructions pop-up", Shown(gm.m_InstructionsPopUp));
            yield return Pair("success window", Shown(gm.m_SuccessWindow));
            yield return Pair("fail window", Shown(gm.m_FailWindow));
            yield return Pair("failed", gm.isfailed.ToString());
        }
        // The level state and saved progress are reported even when no level is loaded.
        yield return Pair("level cleared", LevelState.levelCleared().ToString());
        yield return Pair("fail counter", LevelState.getfailCounter().ToString());
        yield return Pair("SavedQuest", PlayerPrefs.GetInt("SavedQuest").ToString());
    }

    static KeyValuePair<string, string> Pair(string key, string value) { return new KeyValuePair<string, string>(key, value); }
    static string Quote(string text) { return "\"" + text + "\""; }
    /// <summary>
    /// Shown uses activeInHierarchy, so an object under a parent that is off reads as hidden.
    /// </summary>
    static string Shown(GameObject g) { return g.activeInHierarchy ? "shown" : "hidden"; }
}
