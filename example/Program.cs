// The start: runs the game on the stand-in engine, reading one command a line from standard input.
using System;

Host host = new Host(Console.Out);
host.Launch();
string line;
while ((line = Console.ReadLine()) != null) host.Run(line);
