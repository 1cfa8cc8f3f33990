// The start: plays the game's scenes on the engine stand-in, taking the player's input as typed
// commands, one a line, and printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

    /// <summary>
    /// Scenes.Load already runs the menu's first frame, so the first screen printed shows what the
    /// menu's Start methods set.
    /// </summary>
    public static void Main() {
        Scenes.Load("SceneMenu");
        Console.WriteLine(Screenshot());
        string line;
        // ReadLine gives null at the end of input; the null-conditional keeps Trim off it, and the
        // loop ends there as it does on quit.
        while ((line = Console.ReadLine()?.Trim()) != null && line != "quit") {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : "";
            Console.WriteLine("> " + line);
            switch (words.Length == 0 ? "" : words[0]) {
            case "a":
                Engine.Press(KeyCode.A);
                break;
            case "d":
                Engine.Press(KeyCode.D);
                break;
            case "tap":
                Engine.Tap(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "wait":
                Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "click":
                Engine.Click(argument);
                break;
            case "pause":
                // Unlike the other commands, this runs no frame, so the screen printed after it
                // shows only what the pause handlers changed at once.
                Engine.Pause();
                break;
            default:
                Console.WriteLine("commands: a, d, tap X, wait S, click NAME, pause, quit");
                // A blank or unknown line lands here, and continue skips the screen print, so it
                // changes nothing and prints only the help.
                continue;
            }
            Console.WriteLine(Screenshot());
        }
    }

    /// <summary>
    /// Lets the frames pass, printing each text as it changes.
    /// </summary>
    private static void Wait(float seconds) {
        // Each frame's texts are compared with the previous frame's, not the first; a changed text
        // reappears as a new "name: text" entry and is printed with that frame's time, while a
        // vanished text prints nothing.
        List<string> shown = Texts();
        Engine.Run(seconds, () => {
            List<string> now = Texts();
            foreach (string text in now.Except(shown)) {
                Console.WriteLine("  " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "s " + text);
            }
            shown = now;
        });
    }

    private static List<string> Texts() {
        // Inactive objects are not found, so texts under a hidden panel are left out; line breaks
        // become " | " to keep each text on one printed line.
        return UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + ": " + t.text.Replace("\n", " | ")).ToList();
    }

    /// <summary>
    /// The scene, its texts and panels, and in ScenePlay the hero and the enemies queued first.
    /// </summary>
    private static string Screenshot() {
        List<string> lines = new List<string> { "== " + Engine.sceneName };
        lines.AddRange(Texts());
        // Only active objects are found, so this names just the panels now showing.
        lines.Add("panels: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.StartsWith("Panel"))));
        BaseHero hero = UnityEngine.Object.FindObjectOfType<BaseHero>();
        // Only ScenePlay builds a BaseHero, so the menu's screen ends after the panels.
        if (hero != null) {
            lines.Add("hero: " + hero.transform.position + (hero.isDie() ? " dead" : ""));
            lines.Add("enemies, front first: " + string.Join(", ", Singleton.Instance.listEnemy.Take(5).Select(e => e.fingerState + " " + e.enemyHP + "HP")));
        }
        return string.Join(Environment.NewLine, lines);
    }
}
