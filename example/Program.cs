using System;
using UnityEngine;

/// <summary>
/// The player: dotnet run --project example -- CreateUI|Home [--screen WxH], then one command a line on standard input.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || !Player.Games.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: Player CreateUI|Home [--screen WxH]");
            return 2;
        }
        for (int i = 1; i + 1 < args.Length; i++)
            if (args[i] == "--screen")
            {
                string[] size = args[i + 1].Split('x');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
            }
        Player.Start(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Player.Command(line)) break;
        return 0;
    }
}
