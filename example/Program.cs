// Reads one frame a line from standard input and prints the status after each.
using System;

var engine = new Engine();
Console.WriteLine(engine.Status());
string line;
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(engine.Frame(line));
