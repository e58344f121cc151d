// The start: plays the Unity host's part and no more. It boots the engine stand-in, loads the first scene
// ("Video"), runs the player loop frame by frame and follows every scene load the game asks for.
using System;
using UnityEngine;

namespace GameHost
{
    public static class Program
    {
        public const string FirstScene = "Video";

        /// <summary>Usage: GameHost [frames]. Runs that many frames (default 300) and prints each scene load and the game's log.</summary>
        public static int Main(string[] args)
        {
            int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
            Run(frames);
            System.Console.WriteLine("[host] stopped after frame " + Time.frameCount + " in scene " + Application.loadedLevelName);
            return 0;
        }

        /// <summary>Boots the engine, loads the first scene and runs the given number of frames, or until the game quits.</summary>
        public static void Run(int frames)
        {
            // The servers' addresses are settings; unset, they point at the stand-in servers' default ports on this machine.
            if (Environment.GetEnvironmentVariable("CONTENT_SERVER_URL") == null) Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", "http://127.0.0.1:18778/");
            if (Environment.GetEnvironmentVariable("GAME_SERVER_URL") == null) Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:8085/");
            EngineHost.Reset();
            EngineHost.SceneNames = Scenes.Names;
            EngineHost.SceneBuilder = Scenes.Build;
            EngineHost.LoadFirstScene(FirstScene);
            for (int i = 0; i < frames && !EngineHost.QuitRequested; i++) EngineHost.Frame();
        }
    }
}
