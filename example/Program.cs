// The start: does the engine's part for the scripts in src/. It registers the scenes, loads "firststart",
// then reads commands from standard input, one a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;

Scenes.Register();
Host.Load("firststart");
// The divisor 60f makes this a float division of about 0.033 s; written as 2 / 60 it would be
// integer division and give 0.
Host.Run(2 / 60f);
Print("start", true);
string line;
// The loop stops when the host reports Quit or when standard input ends, because ReadLine returns
// null there; the message after the loop only prints in the first case.
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Blank lines and lines whose first word begins with '#' are skipped without running a frame
    // or printing.
    if (words.Length == 0 || words[0].StartsWith("#")) continue;
    string rest = string.Join(" ", words.Skip(1));
    bool done = true;
    switch (words[0])
    {
        case "click":
            // A trailing integer is read as a count only when there are at least three words:
            // "click Start 2" clicks "Start" with count 2, but "click 3" has two words, so it
            // clicks the name "3" once.
            bool numbered = words.Length > 2 && int.TryParse(words[^1], out int _);
            done = Host.Click(numbered ? string.Join(" ", words.Skip(1).SkipLast(1)) : rest, numbered ? int.Parse(words[^1]) : 1);
            break;
        case "touch": done = Host.Touch(rest); break;
        case "tap": done = Host.Tap(rest); break;
        case "key":
            // Keys are comma separated, as in "key left,up 1.5", which holds both for 1.5 s; a
            // missing argument throws IndexOutOfRangeException.
            Host.Hold(words[1].Split(','));
            Host.Run(Seconds(words[2]));
            Host.Release();
            break;
        case "wait": Host.Run(Seconds(words[1])); break;
        case "quit": return;
        // Unknown commands use continue, so no frame is run and the screen is not printed.
        default:
            Console.WriteLine("unknown command: " + line + "\n");
            continue;
    }
    Host.Frame();
    Print(line, done);
}
if (Host.Quit) Console.WriteLine("the game quit");

// Invariant culture makes "0.5" parse the same on every machine locale.
static float Seconds(string s) => float.Parse(s, CultureInfo.InvariantCulture);

static void Print(string command, bool done)
{
    Console.WriteLine("> " + command + (done ? "" : "   (nothing there to do that)"));
    Console.WriteLine(Host.Screen());
    // Only cars that GameObject.Find returns are listed.
    foreach (string racer in new[] { "Player", "ellenfel1", "ellenfel2", "ellenfel3", "ellenfel4", "ellenfel5" })
        if (GameObject.Find(racer) is GameObject car) Console.WriteLine(racer + " at " + car.transform.position);
    foreach (string error in Host.Errors) Console.WriteLine("error: " + error);
    // The errors are cleared after printing, so each error is shown once, under the command that
    // raised it.
    Host.Errors.Clear();
    Console.WriteLine();
}
