using System;

/// <summary>
/// The start: builds LogoScene and reads the player's commands from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Game.Usage);
        Game.Start();
        Console.WriteLine(Game.Report().TrimEnd());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Game.Run(line).TrimEnd());
        }
    }
}
