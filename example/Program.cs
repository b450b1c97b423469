using System;
using UnityEngine;

// dotnet run --project example [SCENE]: opens scene SCENE (default 0), then takes one command a
// line until the input ends or the game quits.
var host = new Host(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    host.Run(line);
}
