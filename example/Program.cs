// The engine's part, which the engine and the scenes would do: example/ builds each scene's
// objects in code (Scenes), loads MainMenu, then turns typed commands into presses, touches,
// waits and looks (Commands), one a line.
using System;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        UnityEngine.Engine.Load("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
            Commands.Run(line);
    }
}
