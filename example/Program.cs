// Plays the engine's part: builds the level and runs one command a line from standard input.
using System;
using System.Linq;

Level level = new Level(args.Contains("PlayerActions"));
string line;
while ((line = Console.ReadLine()) != null)
{
    level.Run(line);
    level.Print();
}
