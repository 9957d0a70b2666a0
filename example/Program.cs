using System;

Console.Write(Game.Setup());
string line;
while ((line = Console.ReadLine()) != null) Console.Write(Game.Run(line));
