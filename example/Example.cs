// The start: does the engine's part. It lays out the scenes (Scenes.cs), loads Splash and runs
// frames from typed commands, one a line, on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example
{
    /// <summary>
    /// Printed when a line matches no command, has the wrong number of words, or has an argument
    /// that is not a number.
    /// </summary>
    const string sHelp = "Commands: wait S | click X Y | key NAME | button NAME | axis NAME V | drag DX DY | tap OBJECT | screen | objects | quit";

    public static void Main()
    {
        Start();
        string line;
        // The loop ends at end of input, or once bQuit is set by the quit command or by
        // Application.Quit during a frame.
        while (!EngineHost.bQuit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (FormatException)
            {
                Console.WriteLine(sHelp);
            }
        }
    }

    public static void Start()
    {
        Scenes.Register();
        EngineHost.Start("Splash");
    }

    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // Each command runs at least one frame.
    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        if (w.Length == 0)
        {
            return;
        }
        // The key joins the command word and the word count, so "click 10 20" gives "click3". A
        // wrong argument count reaches default, which is why w[1] and w[2] are never out of range.
        switch (w[0] + w.Length)
        {
            case "wait2":
                // Frames are S divided by the 0.02 step, rounded, at least one: "wait 1" runs 50
                // frames, while "wait 0" and negative waits run one. A quit during the wait stops
                // it early.
                for (int i = Math.Max(1, (int)Math.Round(F(w[1]) / EngineHost.fStep)); i > 0 && !EngineHost.bQuit; i--)
                {
                    EngineHost.Frame();
                }
                break;
            case "click3":
                EngineHost.Click(F(w[1]), F(w[2]));
                break;
            // Names match KeyCode regardless of case; an unknown name falls to default and prints
            // the help.
            case "key2" when Enum.TryParse(w[1], true, out key):
                EngineHost.Key(key);
                break;
            case "button2":
                EngineHost.Button(w[1]);
                break;
            case "drag3":
                EngineHost.Drag(F(w[1]), F(w[2]));
                break;
            case "tap2":
                if (!EngineHost.Tap(w[1]))
                {
                    Console.WriteLine("No active object " + w[1]);
                }
                break;
            case "screen1":
                // The frame runs first, so drawn holds what this frame's OnGUI calls produced.
                EngineHost.Frame();
                Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
                EngineHost.drawn.ForEach(Console.WriteLine);
                break;
            case "objects1":
                EngineHost.Frame();
                foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                {
                    CH_Clown clown = t.GetComponent("CH_Clown") as CH_Clown;
                    CH_Music music = t.GetComponent("CH_Music") as CH_Music;
                    Console.WriteLine(t.name + " " + t.position + (clown != null ? " " + clown.state : string.Empty) +
                        (music != null ? " pitch " + music.audioSource.pitch.ToString("F2", CultureInfo.InvariantCulture) : string.Empty));
                }
                break;
            case "quit1":
                // One last frame runs before the flag ends Main's loop.
                EngineHost.Frame();
                EngineHost.bQuit = true;
                break;
            default:
                // Axis names may contain spaces: every word between "axis" and the last becomes
                // the name, so "axis Mouse X 0.5" sets "Mouse X" to 0.5.
                if (w[0] == "axis" && w.Length > 2)
                {
                    EngineHost.Axis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), F(w[w.Length - 1]));
                    break;
                }
                Console.WriteLine(sHelp);
                break;
        }
    }
}
