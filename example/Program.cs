// The start: reads typed commands, one a line, and does Unity's part for them (see Host.cs).
Host host = new Host();
string line;
while ((line = System.Console.ReadLine()) != null) host.Run(line);
UnityEngine.Engine.Flush();
