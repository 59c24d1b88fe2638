using System;

/// <summary>
/// The start: dotnet run --project host [-- --scene NAME] [--seed N], then one command a line on
/// standard input, until the input ends or the menu's Quit.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string scene = "warning";
        int? seed = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--scene")
            {
                scene = args[i + 1];
            }
            else if (args[i] == "--seed")
            {
                seed = int.Parse(args[i + 1]);
            }
        }
        Host host = new Host(scene, seed);
        Console.Write(host.TakeOutput());
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(host.Do(line));
        }
    }
}
