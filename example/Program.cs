using System;
using UnityEngine;

namespace naichilab.Example
{
    /// <summary>
    /// Starts the game as the Unity player would and reads one command a line from standard input.
    /// Arguments: prefs file, EnableLogoScene, InitialWindow, IsDebugMode, ForceDebug.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.RealTime = true;
            Host.Start(
                args.Length > 0 ? args[0] : null,
                args.Length > 1 ? bool.Parse(args[1]) : true,
                args.Length > 2 ? (Windows)Enum.Parse(typeof(Windows), args[2]) : Windows.Field,
                args.Length > 3 && bool.Parse(args[3]),
                args.Length > 4 && bool.Parse(args[4]));

            string line;
            while (!Player.HasQuit && (line = Console.ReadLine()) != null)
            {
                Console.Write(Host.Run(line));
            }
            // Leaving the game saves the prefs, as quitting the player does.
            Application.Quit();
        }
    }
}
