/*
 * Starts the example host, then passes each console line to it as a command until input ends.
 */
using System;

public static class Program
{
    public static void Main()
    {
        ExampleHost.Start(null);
        string line;
        while ((line = Console.ReadLine()) != null)
            ExampleHost.Command(line, Console.Out);
    }
}
