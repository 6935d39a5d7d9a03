/*
 * Starts the scene named by the first argument, "0" if none, and prints the first view. It then
 * reads one command per line until quit, the end of input, or a quit request. Lines are split into
 * at most three words, so the text given to type keeps its spaces. Blank lines and lines starting
 * with # are skipped. Each input command is followed by one more frame and then "ok" or the new
 * scene's name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the app on the engine stand-in: `dotnet run --project example [scene]`, then commands on
/// standard input: tap NAME, type NAME TEXT, drag NAME ONTO, wait SECONDS, show, quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Game.Start(args.Length > 0 ? args[0] : "0");
        Console.Write(Game.Show());
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // "type Search hello world" splits into "type", "Search" and "hello world".
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            string scene = SceneManager.GetActiveScene().name;
            try
            {
                switch (words[0])
                {
                    case "tap": Game.Tap(words[1]); break;
                    // With no text given, the field is set to the empty string.
                    case "type": Game.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                    case "drag": Game.Drag(words[1], words[2]); break;
                    // Invariant culture, so "0.5" always parses with a dot.
                    case "wait": Game.Wait(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                    // Show and unknown words skip the extra frame and the status line.
                    case "show": Console.Write(Game.Show()); continue;
                    case "quit": return 0;
                    default: Console.WriteLine("commands: tap NAME, type NAME TEXT, drag NAME ONTO, wait SECONDS, show, quit"); continue;
                }
                Engine.Frame();
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                // Find's ArgumentException prints its message. A missing word or a bad number
                // prints the line as usage. Any other exception is not caught here.
                Console.WriteLine(e is ArgumentException ? e.Message : "usage: " + line);
                continue;
            }
            string now = SceneManager.GetActiveScene().name;
            Console.WriteLine(now != scene ? "-> scene " + now : "ok");
        }
        return 0;
    }
}
