// The host's part: reads the commands from standard input, one a line, and runs them in order.
using System;

public static class Program
{
    public static void Main()
    {
        Commands.Start();
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
