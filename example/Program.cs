using System;

/// <summary>
/// The start: plays the engine's part for the level scene. Arguments: LEVEL [CHARACTER]. Then one command a
/// line on standard input (look, walk, call, click, stick, key, wait, show; see README); lines starting with #
/// are comments.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        int character = args.Length > 1 ? int.Parse(args[1]) : 0;
        Console.WriteLine("level " + level + ", character " + character);
        Console.Write(Play.Start(level, character));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Console.Write(Play.Do(line)); }
            catch (Exception e) { Console.WriteLine("  " + e.Message); }
        }
    }
}
