// Starts the game: registers the scenes, loads the main menu and runs the typed commands from
// standard input until they end or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.register();
        Engine.loadScene(Scenes.mainMenu);
        Engine.run(Console.In);
    }
}
