// Host entry: boot (scene 0), then typed commands from standard input.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Boot();
        Host.Repl(Console.In);
    }
}
