using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The player's saved state: coins, level progress and the music setting.</summary>
    public class StateTests : EngineTest
    {
        public StateTests()
        {
            PlayerPrefs.DeleteAll();
        }

        [Fact]
        public void TheRunsCoinsGoToTheTotalAndPurchasesComeOutOfItAcrossRuns()
        {
            GameInfo.SetTotalCoin(100);
            GameInfo info = GameInfo.GetInstance();

            // Coins picked up, then saved when the hero falls: the run's coins join the total.
            info.AddCoin(30);
            info.SaveCoinsStats();
            Assert.Equal(130, GameInfo.GetTotalCoin());
            Assert.Equal(30, info.GetCurrentCoinInRun());

            // Revived, the run goes on: the next save adds only the new coins.
            info.AddCoin(5);
            info.SaveCoinsStats();
            Assert.Equal(135, GameInfo.TotalCoin);
            Assert.Equal(35, info.GetCoin());

            Assert.True(GameInfo.PurchaseForCoin(35));
            Assert.Equal(100, GameInfo.GetTotalCoin());
            // A price above the total is refused and takes nothing.
            Assert.False(GameInfo.PurchaseForCoin(101));
            Assert.Equal(100, GameInfo.GetTotalCoin());

            // A new run of the game: the prefs are read again from their file by a new GameInfo.
            Assert.True(File.Exists(Path.Combine(DataPath, PlayerPrefs.FileName)));
            EngineHost.Reset();
            GameInfo next = GameInfo.GetInstance();
            Assert.NotSame(info, next);
            Assert.Equal(0, next.GetCoin());
            Assert.Equal(100, GameInfo.GetTotalCoin());
        }

        /// <summary>The level pack prefabs as the game finds them: LevelPackManager under "_managers/", each pack
        /// under "_levelsPacks/".</summary>
        private static void AddLevelPacks()
        {
            var managerPrefab = HostAssets.CreatePrefab("LevelPackManager");
            managerPrefab.AddComponent<LevelPackManager>().resPaths = new[] { "runner", "barrier" };
            HostAssets.Add("_managers/LevelPackManager", managerPrefab);
            AddLevelPack("runner", Constants.LevelPack.RUNNER, "Runner_01", "Runner_02", "Runner_03");
            AddLevelPack("barrier", Constants.LevelPack.BARRIER, "Barrier_01", "Barrier_02");
        }

        private static void AddLevelPack(string name, Constants.LevelPack type, params string[] levels)
        {
            var prefab = HostAssets.CreatePrefab(name);
            var pack = prefab.AddComponent<LevelPack>();
            Set(pack, "levelPackType", type);
            Set(pack, "levels", levels);
            HostAssets.Add("_levelsPacks/" + name, prefab);
        }

        [Fact]
        public void LevelProgressOpensLevelsAndPacks()
        {
            AddLevelPacks();
            LevelLoader loader = LevelLoader.Instance;

            loader.SetLevelProgress(Constants.LevelPack.RUNNER, 0, 3);
            loader.SetLevelProgress(Constants.LevelPack.RUNNER, 1, 2);
            Assert.Equal(2, loader.GetLevelProgress(Constants.LevelPack.RUNNER, 1));
            Assert.Equal(0, loader.GetLevelProgress(Constants.LevelPack.RUNNER, 2));
            // Two levels passed: the third is open.
            Assert.Equal(2, loader.GetLevelPackProgress(Constants.LevelPack.RUNNER));
            Assert.Equal(3, loader.GetLevelPackSize(Constants.LevelPack.RUNNER));
            Assert.Equal(1, loader.GetMaxStarsCount(Constants.LevelPack.RUNNER));
            // Survival's progress is its record in meters.
            loader.SetLevelProgress(Constants.LevelPack.SURVIVAL, 0, 640);
            Assert.Equal(640, loader.GetLevelPackProgress(Constants.LevelPack.SURVIVAL));

            // The next pack stays closed until the whole pack before it is passed: nothing is loaded.
            Assert.False(loader.LevelPackOpened(Constants.LevelPack.BARRIER));
            loader.OpenLevel(Constants.LevelPack.BARRIER, 0);
            Frames(4);
            Assert.Equal("", Application.loadedLevelName);
            Assert.NotEqual(Constants.LevelPack.BARRIER, loader.CurrentLevelPack);

            // An open level is played: through the loading scene to the game scene.
            loader.OpenLevel(Constants.LevelPack.RUNNER, 2);
            Frames(1);
            Assert.Equal("LoadingScene", Application.loadedLevelName);
            Frames(3);
            Assert.Equal("DefaultScene", Application.loadedLevelName);
            Assert.Equal(Constants.LevelPack.RUNNER, loader.CurrentLevelPack);
            Assert.Equal(2, loader.CurrentLevel);

            // At the pack's last level there is no next one.
            Assert.False(loader.NextLevel());
            Assert.Equal(2, loader.CurrentLevel);

            // Passing it passes the pack and opens the next.
            loader.SetLevelProgress(Constants.LevelPack.RUNNER, 2, 1);
            Assert.True(loader.LevelPackPassed(Constants.LevelPack.RUNNER, 2));
            Assert.True(loader.LevelPackOpened(Constants.LevelPack.BARRIER));
        }

        [Fact]
        public void TheMusicButtonTurnsTheMusicOffForGood()
        {
            MusicPlayer.Instance.MusicOn = true;

            Camera camera = UICamera();
            new GameObject("BoxButtonListener").AddComponent<BoxButtonListener>();
            // The main menu's music button.
            exSprite sprite;
            MenuButton<MainMenuMusicButton>("music_gold", "music_gold_pushed", Vector3.zero, out sprite);
            Frames(1);

            HostInput.Tap(camera.WorldToScreenPoint(Vector3.zero));
            Frames(3);
            Assert.False(MusicPlayer.Instance.MusicOn);
            Assert.Equal(sprite.atlas.GetIndexByName("music_gold_pushed"), sprite.index);

            // The next run of the game starts with the music off; it still follows the menu's theme, muted.
            EngineHost.Reset();
            MusicPlayer player = MusicPlayer.Instance;
            Assert.False(player.MusicOn);
            player.StartMusic("Music/theme_menu");
            Frames(30);
            Assert.Equal("theme_menu", player.CurrentMusic);
            Assert.True(player.PlayingTime > 0.9f);
            Assert.True(player.GetComponent<AudioSource>().mute);
        }
    }
}
