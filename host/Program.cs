// The host program: does the engine's part for the game. It starts the scene and ClientAPP, then
// reads typed commands from standard input (see README.md), running frames at a fixed step.
using System;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        HostScene.Start();
        var commands = new HostCommands(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && commands.Run(line))
        {
        }
    }
}
