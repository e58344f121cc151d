/*
 * These tests drive the game's host program end to end. The first calls Run directly. The others
 * call Main with command-line arguments and read what it prints to the console. RunGameHost swaps
 * Console.Out for a StringWriter while Main runs, restores it in a finally block, and returns the
 * captured text as lines. The tests then check the "[press]", "[tap]" and "[scene]" lines and the
 * scene left loaded at the end.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : EngineTest
    {
        [Fact]
        public void GameHostGoesFromVideoToMainMenu()
        {
            // After Run(3) the host is expected to have left the Video scene for MainMenu, with a
            // LoadManager in that scene.
            GameHost.Program.Run(3);
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.NotNull(Object.FindObjectOfType(typeof(Loader.LoadManager)));
        }

        /// <summary>The start as its command line runs it: what it prints.</summary>
        private static string[] RunGameHost(params string[] args)
        {
            TextWriter console = System.Console.Out;
            var output = new StringWriter();
            System.Console.SetOut(output);
            try
            {
                // The exit-code check sits inside the try, so a nonzero result still restores the
                // console.
                Assert.Equal(0, GameHost.Program.Main(args));
            }
            finally
            {
                // Console.SetOut changes the writer for the whole process, so later tests would
                // print into this StringWriter without this restore.
                System.Console.SetOut(console);
            }
            // Trimming '\r' makes lines match whether the host ends them with "\n" or "\r\n"; a
            // trailing newline leaves one empty last line.
            return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }

        [Fact]
        public void ThePlayButtonStartsALevelAndThePauseMenusQuitGoesBackToTheMainMenu()
        {
            // Each press pairs a frame with a button name: play at 30, pause at 100, quit at 110,
            // confirm at 120.
            string[] lines = RunGameHost("200",
                "--press", "30:MainMenuPlayButton",
                "--press", "100:InGamePauseButton",
                "--press", "110:InGameQuit",
                "--press", "120:Yes");

            // Each press found its button; the level was loaded through the loading scene, and so was the way back.
            Assert.Equal(4, lines.Count(l => l.StartsWith("[press]") && !l.Contains("no button")));
            // Substring(8) drops the 8-character "[scene] " prefix.
            string[] scenes = lines.Where(l => l.StartsWith("[scene] ")).Select(l => l.Substring(8)).ToArray();
            Assert.Equal(new[] { "Video", "MainMenu", "LoadingScene", "DefaultScene", "LoadingScene", "MainMenu" }, scenes);
            Assert.Equal("MainMenu", Application.loadedLevelName);
            // A time scale of 1 shows that leaving through the pause menu undid the pause.
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void WithoutAPressTheLevelIsNotStartedAndAPressOnNothingIsReported()
        {
            // At frame 30 the pause button is looked for in MainMenu, where it is absent, so the
            // press is reported and nothing loads.
            string[] lines = RunGameHost("60", "--press", "30:InGamePauseButton", "--tap", "40:400,240");

            Assert.Contains("[press] frame 30: no button InGamePauseButton in scene MainMenu", lines);
            Assert.Contains("[tap] frame 40 at 400,240", lines);
            Assert.Equal("MainMenu", Application.loadedLevelName);
        }
    }
}
