// Starts the operations panel's scene and reads one command a line from standard input.
using System;
using System.Linq;

GameScene scene = new GameScene(args.Contains("--disable-baggage-simulation"));
Console.WriteLine(scene.Screen());

string command;
// Null at end of input ends the loop; a blank line still runs as a command.
while ((command = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + command);
    string problem = scene.Run(command);
    if (problem != null)
    {
        Console.WriteLine(problem);
    }
    Console.WriteLine(scene.Screen());
}
