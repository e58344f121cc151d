using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The run: a combo pays its coins, a bonus lives its time, helmets and power-ups change what the run reads,
    /// the ground goes on.</summary>
    public class RunTests : EngineTest
    {
        public override void Dispose()
        {
            // The resolvers and the combo are the game's statics: put back as a new game has them.
            PropertiesResolverCoins.ResetValues();
            PropertiesResolverMagnet.ResetValues();
            PropertiesResolverPlayer.ResetValues();
            PropertiesResolverLevitation.ResetValues();
            PropertiesResolverJump.ResetValues();
            Bonus.bonusTimeMultiplier = 1f;
            base.Dispose();
        }

        /// <summary>A root object whose components wake once all of them are on it, as a scene's objects do.</summary>
        private static GameObject Root(string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            foreach (Type t in components) EngineHost.FillSerializedDefaults(go.AddComponent(t));
            go.SetActive(true);
            return go;
        }

        private static Camera AddCamera(string name, string tag, Vector3 position)
        {
            var go = new GameObject(name);
            go.tag = tag;
            go.transform.position = position;
            var camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 8f;
            return camera;
        }

        /// <summary>The game scene's objects the run needs: the cameras, the backgrounds and the object storage, with
        /// the prefabs registered where the storage loads them from.</summary>
        private static PlayObjectStorage RunScene(params GameObject[] prefabs)
        {
            AddCamera("Main Camera", "MainCamera", new Vector3(0f, 5f, -10f));
            Camera ui = AddCamera("UI Camera", "UI_Camera", new Vector3(0f, 0f, -10f));
            ui.gameObject.AddComponent<UIComponentCamera>();
            Root("Backgrounds", typeof(BackgroundController));
            foreach (GameObject prefab in prefabs)
                HostAssets.Add(PlayObjectStorage.PATH_PLAYOBJECT + "/" + prefab.name, prefab);
            return Root("GameStorage", typeof(PlayObjectStorage)).GetComponent<PlayObjectStorage>();
        }

        /// <summary>The game flow, held before the level starts as while the storage fills: the tasks ask it whether a
        /// level is playing.</summary>
        private static void HeldMainThread()
        {
            var mainThread = Root("MainThread", typeof(MainThread)).GetComponent<MainThread>();
            mainThread.enabled = false;
        }

        /// <summary>Runs the frames of that many seconds of the run.</summary>
        private static void Seconds(float seconds)
        {
            Frames(Mathf.CeilToInt(seconds / EngineHost.FrameTime));
        }

        private static T AddChild<T>(GameObject parent, string name) where T : Component
        {
            GameObject child = HostAssets.CreatePrefab(name);
            child.transform.parent = parent.transform;
            return child.AddComponent<T>();
        }

        /// <summary>A bonus prefab as the game's are made: the bonus, its visual with the sprite it swings, the trigger
        /// the hero touches.</summary>
        private static GameObject BonusPrefab<T>(string name) where T : Bonus
        {
            GameObject prefab = HostAssets.CreatePrefab(name);
            EngineHost.FillSerializedDefaults(prefab.AddComponent<T>());
            var visual = AddChild<Cmp_BonusVisual>(prefab, "visual");
            EngineHost.FillSerializedDefaults(visual);
            var sprite = AddChild<exSprite>(visual.gameObject, "sprite");
            sprite.gameObject.AddComponent<BoxCollider>();
            sprite.gameObject.AddComponent<Cmp_BonusCollision>();
            return prefab;
        }

        private static ComboEnd ComboEndText()
        {
            var go = new GameObject(Constants.EFFECT_COMBO_END);
            go.AddComponent<exSpriteFont>();
            return go.AddComponent<ComboEnd>();
        }

        [Fact]
        public void ComboEndPaysItsCoinsIntoTheRun()
        {
            RunScene();
            HeldMainThread();
            ComboEnd text = ComboEndText();
            GameInfo info = GameInfo.GetInstance();
            ComboManager combo = ComboManager.GetInstance();
            combo.EndCombo();
            int coins = info.GetCoin();

            // Three stomps in one jump: nothing is paid while the combo goes on.
            combo.AddPoint();
            combo.AddPoint();
            combo.AddPoint();
            Assert.Equal(coins, info.GetCoin());

            // The hero lands: two stomps after the first, at the combo base of 2 coins each.
            combo.EndCombo();
            Assert.Equal(coins + 4, info.GetCoin());
            Assert.Equal(4, info.ComboCoinCount);
            // Kept as the results show it: "best x3".
            Assert.Equal(2, info.ComboMax);
            Assert.Equal("bonus 4 coins!", text.GetComponent<exSpriteFont>().text);

            // Ending again pays nothing, and a single stomp is no combo.
            combo.EndCombo();
            combo.AddPoint();
            combo.EndCombo();
            Assert.Equal(coins + 4, info.GetCoin());
            Assert.Equal(2, info.ComboMax);
        }

        [Fact]
        public void ACoinHelmetMultipliesTheComboAndTheResultsSplitItBack()
        {
            RunScene();
            HeldMainThread();
            GameInfo info = GameInfo.GetInstance();
            ComboManager combo = ComboManager.GetInstance();
            combo.EndCombo();
            int coins = info.GetCoin();
            PropertiesResolverCoins.ValuePerComboMultiplier = 3;

            for (int i = 0; i < 5; i++) combo.AddPoint();
            combo.EndCombo();

            // Four stomps after the first at 2 coins, three times over.
            Assert.Equal(coins + 24, info.GetCoin());
            // The results show the combo's own part as the count divided by the helmet's multiplier.
            Assert.Equal(8, info.ComboCoinCount / PropertiesResolverCoins.ValuePerComboMultiplier);
            Assert.Equal(4, info.ComboMax);
        }

        [Fact]
        public void ACollectedBonusLivesItsTimeThenFliesOutAndGoesBackToTheStorage()
        {
            PlayObjectStorage storage = RunScene(BonusPrefab<BonusMagnet>("bonusMagnet"));
            Frames(1);

            // As the level start gives a magnet: made at the hero and collected at once.
            var bonus = (BonusMagnet)storage.CreatePlayObjectByName("_obstacles/bonusMagnet", Vector3.zero, Quaternion.identity, null, true);
            Assert.Same(bonus, BonusMagnet.Instance);
            Assert.Equal(Bonus.States.NONE, bonus.State);
            Assert.True(bonus.CanCollect);
            Assert.False(PropertiesResolverMagnet.ValueUseTotal);

            bonus.OnCollected();
            Assert.Equal(Bonus.States.Activated, bonus.State);
            Assert.False(bonus.CanCollect);
            Assert.True(PropertiesResolverMagnet.ValueUseTotal);
            // Its visual went up to its place on the screen.
            Assert.Same(Camera.mainCamera.transform, bonus.Visual.transform.parent);

            // A second collection does nothing.
            bonus.OnCollected();
            Assert.Equal(Bonus.States.Activated, bonus.State);

            // Ten seconds: still on just before, off after.
            Seconds(9.6f);
            Assert.Equal(Bonus.States.Activated, bonus.State);
            Seconds(0.7f);
            Assert.Equal(Bonus.States.FlyOut, bonus.State);
            Assert.False(PropertiesResolverMagnet.ValueUseTotal);
            Assert.True(bonus.gameObject.active);

            // The visual flies away, then the bonus is back in the storage, ready to be made again.
            Seconds(5f);
            Assert.False(bonus.gameObject.active);
            Assert.Equal(Bonus.States.NONE, bonus.State);
            Assert.True(storage.ObjectIsActive("_obstacles/bonusMagnet"));
        }

        [Fact]
        public void ANewLevelEndsTheActiveBonusesAtOnce()
        {
            PlayObjectStorage storage = RunScene(BonusPrefab<BonusMagnet>("bonusMagnet"));
            Frames(1);
            var bonus = (BonusMagnet)storage.CreatePlayObjectByName("_obstacles/bonusMagnet", Vector3.zero, Quaternion.identity, null, true);
            bonus.OnCollected();
            Seconds(1f);

            Bonus.ForceDeactivate(false);

            Assert.False(bonus.gameObject.active);
            Assert.Equal(Bonus.States.NONE, bonus.State);
            Assert.False(PropertiesResolverMagnet.ValueUseTotal);
        }

        [Fact]
        public void TimeHelmetsLengthenTheBonus()
        {
            PlayObjectStorage storage = RunScene(BonusPrefab<BonusMagnet>("bonusMagnet"));
            // The chrononaut's helmet stretches every bonus by a fifth; the X helmet, when it picks the magnet, adds half
            // to the magnet's time.
            Root("Helmet", typeof(HelmetChrononaut));
            PropertiesResolverMagnet.ValueActiveTimeBonusIncreasePersent = 50f;
            Frames(1);
            var bonus = (BonusMagnet)storage.CreatePlayObjectByName("_obstacles/bonusMagnet", Vector3.zero, Quaternion.identity, null, true);

            bonus.OnCollected();

            // 10 seconds × 1.2 × 1.5 = 18 seconds.
            Seconds(17.5f);
            Assert.Equal(Bonus.States.Activated, bonus.State);
            Seconds(1f);
            Assert.Equal(Bonus.States.FlyOut, bonus.State);
        }

        [Fact]
        public void TheShieldGivesALifeThatAHitTakesAndThenBreaks()
        {
            PlayObjectStorage storage = RunScene(BonusPrefab<BonusShield>("bonusShield"));
            Frames(1);
            GameInfo info = GameInfo.GetInstance();
            info.AdditionalLifes = 0;
            var shield = (BonusShield)storage.CreatePlayObjectByName("_obstacles/bonusShield", Vector3.zero, Quaternion.identity, null, true);

            shield.OnCollected();
            Assert.Equal(1, info.AdditionalLifes);

            // The hero is hit: his death spends the spare life, and the shield breaks.
            info.AdditionalLifes--;
            Frames(1);
            Assert.True(shield.needToDeactivate);
            Assert.Equal(Bonus.States.FlyOut, shield.State);
            Assert.Equal(0, info.AdditionalLifes);

            // A shield whose time runs out unhit takes its life back.
            Seconds(5f);
            var next = (BonusShield)storage.CreatePlayObjectByName("_obstacles/bonusShield", Vector3.zero, Quaternion.identity, null, true);
            next.OnCollected();
            Assert.Equal(1, info.AdditionalLifes);
            Seconds(10.5f);
            Assert.Equal(Bonus.States.FlyOut, next.State);
            Assert.Equal(0, info.AdditionalLifes);
        }

        [Fact]
        public void ASpeedHelmetSpeedsUpTheRun()
        {
            float speed = PlayerVelocityInfo.Instance.GetVelocity();

            // The helmet on the hero: while it is worn the run is 10% faster, and back once it is gone.
            var helmet = Root("Helmet", typeof(HelmetSpeed)).GetComponent<HelmetSpeed>();
            helmet.enabled = true;
            Frames(1);
            Assert.Equal(1.1f, PropertiesResolverPlayer.ValueSpeedMultiplier, 4);
            Assert.Equal(speed * 1.1f, PlayerVelocityInfo.Instance.GetVelocity(), 3);

            UnityEngine.Object.Destroy(helmet.gameObject);
            Frames(1);
            Assert.Equal(speed, PlayerVelocityInfo.Instance.GetVelocity(), 3);
        }

        [Fact]
        public void TheWingedSandalsLevelSetsTheJump()
        {
            var level = Root("Sandals 2", typeof(FM2_WingedSandalsUpgrade)).GetComponent<FM2_WingedSandalsUpgrade>();
            Set(level, "jumpPower", 3f);

            level.SetGlobalParams();

            // On foot and on a sheep the jump rises longer and starts faster, and so does the leap off a sheep.
            Assert.Equal(1f, PropertiesResolverJump.ValueTimeMaxJump);
            Assert.Equal(1f, PropertiesResolverJump.ValueTimeMaxJumpSheep);
            Assert.Equal(3f, PropertiesResolverJump.ValuePowerTotal);
            Assert.Equal(23f, Cmp_PlayerSheepRiderControl.PropertiesResolverJumpFromSheep.JumpVelocityTotal);
        }

        [Fact]
        public void AGlidingHelmetHelpsOnFootButNotOnASheep()
        {
            var helmet = Root("Helmet", typeof(HelmetGoldenWing)).GetComponent<HelmetGoldenWing>();
            helmet.enabled = true;
            Frames(1);
            Assert.Equal(0.96f, PropertiesResolverLevitation.ValuePowerTotal, 4);

            PropertiesResolverLevitation.ValueIsPlayerSheepRider = true;
            Assert.Equal(0f, PropertiesResolverLevitation.ValuePowerTotal);
        }

        [Fact]
        public void TheGroundLaysThePartsLeftBehindAheadAgainWholeAndEdgeToEdge()
        {
            Camera camera = AddCamera("Main Camera", "MainCamera", new Vector3(0f, 5f, -10f));
            var root = new GameObject("Ground");
            root.SetActive(false);
            var parts = new GroundPart[3];
            for (int i = 0; i < parts.Length; i++)
            {
                var part = new GameObject("Part" + i);
                part.tag = "Ground";
                part.transform.parent = root.transform;
                part.transform.position = new Vector3(20f * i, -1f, 0f);
                part.AddComponent<BoxCollider>().size = new Vector3(20f, 2f, 1f);
                parts[i] = part.AddComponent<GroundPart>();
            }
            root.AddComponent<Ground>();
            root.SetActive(true);
            Ground ground = Ground.GetInstance();
            Assert.Equal(0f, ground.GetHeighGround());
            Assert.Same(parts[1], parts[0].right);
            Assert.Same(parts[0], parts[2].right);

            // A hole cut the first part short.
            parts[0].selfCollider.size = new Vector3(12f, 2f, 1f);
            Frames(1);
            Assert.Equal(0f, parts[0].transform.position.x);

            // The camera ran on: the parts it left behind are laid after the last one, whole again.
            camera.transform.position = new Vector3(60f, 5f, -10f);
            Frames(1);
            float leftRange = ground.GetDeactivateObjectsLeftRange();
            Assert.Equal(60f, parts[0].transform.position.x, 3);
            Assert.Equal(20f, parts[0].selfCollider.size.x);
            Assert.Equal(80f, parts[1].transform.position.x, 3);
            foreach (GroundPart part in parts)
                Assert.True(part.Right >= leftRange);
            Assert.Same(parts[0], parts[2].right);
            Assert.Same(parts[1], parts[0].right);
            Assert.Same(parts[2], parts[1].right);
        }
    }
}
