using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : EngineTest
    {
        [Fact]
        public void GameHostGoesFromVideoToMainMenu()
        {
            GameHost.Program.Run(3);
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.NotNull(Object.FindObjectOfType(typeof(Loader.LoadManager)));
        }
    }
}
