// The start: loads Home, then reads one command a line, runs frames for it and prints the lines
// the stand-ins printed and what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

const string usage = "commands: click NAME | mouse X1 Y1 X2 Y2 | touch X1 Y1 X2 Y2 | hit NAME | leave NAME | wait SECONDS | quit";

Scenes.Launch();
Report();
string line;
// The loop stops at the end of input or at a line that is just "quit" with any spaces around it,
// and the last screen is not reported again.
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    // A rejected command runs no frames and prints the usage instead of a report, so it leaves the
    // game untouched.
    if (Run(words)) Report();
    else Console.WriteLine(usage);
}

static bool Run(string[] words)
{
    // Every word after the command is parsed with the invariant culture; one that is not a number
    // becomes NaN, which clears numeric, so "wait x" or "mouse 1 2 3 y" falls through to false.
    float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
    bool numeric = !numbers.Any(float.IsNaN);
    switch (words[0])
    {
        case "click" when words.Length == 2: Scenes.Click(words[1]); return true;
        case "hit" when words.Length == 2: Scenes.Hit(words[1]); return true;
        case "leave" when words.Length == 2: Scenes.Leave(words[1]); return true;
        case "wait" when numbers.Length == 1 && numeric && numbers[0] >= 0: Scenes.Wait(numbers[0]); return true;
        case "mouse" or "touch" when numbers.Length == 4 && numeric:
            Scenes.Swipe(words[0] == "touch", numbers[0], numbers[1], numbers[2], numbers[3]);
            return true;
    }
    return false;
}

static void Report()
{
    Engine.Printed.ForEach(printed => Console.WriteLine("  " + printed));
    Engine.Printed.Clear();
    Console.WriteLine(Scenes.Show());
}
