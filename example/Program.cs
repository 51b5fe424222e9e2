using System;
using System.IO;
using UnityEngine;

// Starts the game at level 0 and plays it on the commands read from standard input, or from the
// file named as the argument; '#' lines and blank lines are skipped.
Scenes.Register();
Host.LoadLevel(0);
TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
for (string line = input.ReadLine(); line != null; line = input.ReadLine())
{
	line = line.Trim();
	if (line.Length > 0 && !line.StartsWith("#")) Console.WriteLine(Player.Do(line));
}
