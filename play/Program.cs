using System;
using UnityEngine;

// Starts the game at Main Menu and reads one command a line: click NAME, key NAME, drag DX DY,
// scroll Y, wait SECONDS, look. `--seed N` seeds Random.
int? seed = null;
int at = Array.IndexOf(args, "--seed");
if (at >= 0 && at + 1 < args.Length) seed = int.Parse(args[at + 1]);
Commands.Start(seed);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string output = Commands.Run(line);
    if (output.Length > 0) Console.WriteLine(output.TrimEnd());
}
