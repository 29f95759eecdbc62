using System;
using System.IO;
using UnityEngine;

// The start: `dotnet run --project host`, then one command a line on stdin (see README). The save file goes to ./save/.
public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Environment.CurrentDirectory, "save");
        Directory.CreateDirectory(Application.persistentDataPath);
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string said = Host.Do(line);
            if (said.Length > 0) Console.WriteLine(said);
            Console.WriteLine(Host.State());
            if (Application.QuitRequested) break;
        }
        Host.Do("quit");
        Console.WriteLine(Host.State());
    }
}
