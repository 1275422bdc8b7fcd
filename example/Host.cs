// The host: plays the engine's part for the game's scripts. It loads the first scene of the build
// list, then reads commands from standard input, one a line (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Set by the first Start call; later calls return at once, so registering the build list and
    /// loading the first scene happen only once even if Start is called again.
    /// </summary>
    static bool started;

    public static void Main()
    {
        Start();
        string line;
        // ReadLine gives null at the end of input, which ends the run; a blank line arrives as an
        // empty string and Execute skips it.
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Registers the build list and the resources, and loads the first scene; once a run.
    /// </summary>
    public static void Start()
    {
        if (started)
        {
            return;
        }
        started = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        SceneManager.Apply();
    }

    /// <summary>
    /// Runs one command; each but show is followed by one frame.
    /// </summary>
    public static void Execute(string line)
    {
        // A quoted run counts as one word without its quotes, and any other run of non-space
        // characters as one word: send "Main Camera" Foo 3 gives send, Main Camera, Foo, 3.
        List<string> words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        if (words.Count == 0)
        {
            return;
        }
        GameObject target, other;
        switch (words[0])
        {
            case "show":
                // show takes the raw rest of the line rather than words[1], so a name with spaces
                // needs no quotes: show BrustconeStars (1) drops the four letters of show, trims,
                // strips outer quotes, then returns without a frame.
                Show(line.Trim().Substring(4).Trim().Trim('"'));
                return;
            case "wait":
                // Seconds become frames at 60 a second, one Engine.Step each: wait 0.5 gives 30
                // steps, and wait 0.001 rounds to none; the return means no extra frame follows.
                for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0; i--)
                {
                    Engine.Step();
                }
                return;
            case "scene":
                SceneManager.LoadScene(words[1]);
                SceneManager.Apply();
                break;
            case "send":
                if (target = Find(words[1]))
                {
                    if (words.Count > 3)
                    {
                        // A fourth word that parses as an int is sent as an int, otherwise as a
                        // string; any words after the fourth are dropped.
                        target.SendMessage(words[2], int.TryParse(words[3], out int n) ? n : words[3]);
                    }
                    else
                    {
                        target.SendMessage(words[2]);
                    }
                }
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "press":
            case "release":
                Input.pressed = words[0] == "press";
                break;
            case "touches":
                Input.touchCount = int.Parse(words[1]);
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "trigger":
                target = Find(words[1]);
                other = Find(words[2]);
                // Both names are looked up first, so each missing one is printed; a message goes
                // only if the entering object has a Collider2D that is enabled.
                Collider2D entering = other ? other.GetComponent<Collider2D>() : null;
                if (target && entering && entering.enabled)
                {
                    target.SendMessage("OnTriggerEnter2D", entering);
                }
                break;
            case "collide":
                target = Find(words[1]);
                if ((other = Find(words[2])) && target)
                {
                    target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
                }
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                return;
        }
        // Only commands that break out of the switch get here, and each is followed by one frame.
        Engine.Step();
    }

    /// <summary>
    /// The invariant culture makes 0.5 read the same under any locale; text that is not a number
    /// throws.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name)
    {
        // GameObject.Find returns only objects active in the hierarchy, so an inactive object is
        // reported as not found.
        GameObject found = GameObject.Find(name);
        if (!found)
        {
            Console.WriteLine(name + " not found");
        }
        return found;
    }

    /// <summary>
    /// One line: name, active, position, scale, rotation, each component's state, the children.
    /// </summary>
    static void Show(string name)
    {
        GameObject go = Find(name);
        if (go)
        {
            Transform t = go.transform;
            IEnumerable<string> children = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject)
                .Select(c => c.name + (c.activeSelf ? "" : " (inactive)"));
            // Position and angles are world values, while scale is local; components print by type
            // name, with (disabled) after a disabled Behaviour, and Transform is left out.
            Console.WriteLine($"{go.name}: {(go.activeSelf ? "active" : "inactive")}, at {t.position}, scale {t.localScale}, turned {t.eulerAngles}, "
                + $"[{string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)))}], children [{string.Join(", ", children)}]");
        }
    }
}
