using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using BattleEvent = Cmp_BattleGermesGame.BattleEvent;

namespace Game.Tests
{
    /// <summary>A listener in the battle prefab, registering as the battle's own parts do (Cmp_BattleTap).</summary>
    public class BattleRecorder : ComponentBase, IBattleGermesListener
    {
        /// <summary>
        /// Events and Data are parallel lists: entry i of Data is the payload sent with entry i of
        /// Events, and DataOf relies on that.
        /// </summary>
        public List<BattleEvent> Events { get; private set; }
        public List<object> Data { get; private set; }

        /// <summary>
        /// The lists are made and the listener added only on the first initialization. A battle
        /// handed out again keeps its records and is not registered a second time.
        /// </summary>
        public override void Initialize(bool firstInit)
        {
            if (firstInit)
            {
                Events = new List<BattleEvent>();
                Data = new List<object>();
                GetComponent<Cmp_BattleGermesGame>().AddListener(this);
            }
        }

        public void BattleGermesEvent(BattleEvent battleEvent, object data)
        {
            Events.Add(battleEvent);
            Data.Add(data);
        }

        /// <summary>
        /// Gives the payloads of one event type in the order they arrived. For example, after
        /// strikes for 1 and then 2, DataOf(Attak) gives [1, 2].
        /// </summary>
        public List<object> DataOf(BattleEvent battleEvent)
        {
            var found = new List<object>();
            for (int i = 0; i < Events.Count; i++) if (Events[i] == battleEvent) found.Add(Data[i]);
            return found;
        }
    }

    /// <summary>The hero the battle drops back into the run (the storage's "Persey/Player").</summary>
    public class DroppedPersey : PlayObject
    {
        public override string GetKeyName() { return PlayStorageKeys.PLAYER; }
    }

    /// <summary>The Hermes battle, played by tapping its henchmen through the battle's own classes.</summary>
    public class BattleTests : EngineTest
    {
        private Cmp_BattleGermesGame game;
        private BattleRecorder recorder;
        private Transform perseyTeeth, germesTeeth;

        /// <summary>
        /// The upgrade values and the coin multiplier are static and the tests change them, so they
        /// are put back here before the base teardown runs.
        /// </summary>
        public override void Dispose()
        {
            PropertiesResolverHermes.ResetValues();
            PropertiesResolverCoins.ValueHermesCoinMultiplier = 1f;
            base.Dispose();
        }

        /// <summary>
        /// Makes a prefab object under parent. The local position is set after the parent because
        /// setting parent keeps the world position and rewrites localPosition to match it; with the
        /// default argument the child sits at its parent's origin.
        /// </summary>
        private static GameObject Child(GameObject parent, string name, Vector3 localPosition = default(Vector3))
        {
            GameObject go = HostAssets.CreatePrefab(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = localPosition;
            return go;
        }

        /// <summary>
        /// Adds an Animation with one 0.3 s clip that plays once for each name in clips, plus a
        /// ModelSheme whose private objectNames are filled in through Set. A model given no clips,
        /// such as the bar, gets an empty Animation.
        /// </summary>
        private static ModelSheme Model(GameObject go, string[] objectNames, params string[] clips)
        {
            var anim = go.AddComponent<Animation>();
            foreach (string clip in clips) anim.AddClip(new AnimationClip { length = 0.3f, wrapMode = WrapMode.Once }, clip);
            ModelSheme model = Add<ModelSheme>(go);
            Set(model, "objectNames", objectNames);
            return model;
        }

        /// <summary>The battle prefab with its visual, life bar and camera, a devil sheep and the hero in the storage;
        /// the cameras, the info panel and the backgrounds of the scene. <paramref name="tune"/> sets the battle's
        /// serialized values before the storage reads the prefabs.</summary>
        private void BuildScene(System.Action<Cmp_BattleGermesGame> tune = null)
        {
            // Tagged MainCamera so that Camera.main, which TapAt uses, finds it. It is
            // orthographic with size 10, unrotated, at (0, 5, -10).
            var mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            Camera cam = mainCamera.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 10f;
            mainCamera.transform.position = new Vector3(0f, 5f, -10f);
            mainCamera.AddComponent<CameraControllerNew>();
            var uiCamera = new GameObject("UI Camera");
            uiCamera.AddComponent<Camera>();
            uiCamera.AddComponent<UIComponentCamera>();
            var panel = new GameObject("InfoPanel");
            // The panel stays inactive; reflection puts its InfoPanel component into the class's
            // private static instance field.
            panel.SetActive(false);
            typeof(InfoPanel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, panel.AddComponent<InfoPanel>());
            new GameObject("Backgrounds").AddComponent<BackgroundController>();

            GameObject root = HostAssets.CreatePrefab("BattleGermes");
            Add<BattleGermes>(root);
            Cmp_BattleGermesGame battleGame = Add<Cmp_BattleGermesGame>(root);
            Add<Cmp_BattleControlGermes>(root);
            Add<BattleRecorder>(root);
            // The sticker on the camera child is later handed to the visual as its battleCamera.
            Cmp_BattleCameraSticker sticker = Add<Cmp_BattleCameraSticker>(Child(root, "camera"));

            // The battle model: Persey's finishing hits and Hermes's final kicks, each with its event, and the final scene.
            GameObject visualGo = Child(root, "visual");
            // The three object names match the children hitTarget, cloakAnchor and dropPoint made
            // just below.
            ModelSheme battleModel = Model(visualGo, new[] { "hitTarget", "cloakAnchor", "dropPoint" }, "hit", "kickFinal", "preFinalScene", "finalScene");
            // Read index by index, the arrays pair hit with one sequenceHit at 0.15, kickFinal
            // with sequenceKick at 0.15 and finalScene with started at 0.1. preFinalScene has no
            // entry.
            visualGo.AddComponent<MdAnimation>().SetEventArrays(new[] { "hit", "kickFinal", "finalScene" }, new[] { 1, 1, 1 },
                new[] { "sequenceHit", "sequenceKick", "started" }, new[] { 0.15f, 0.15f, 0.1f });
            Child(visualGo, "hitTarget");
            Child(visualGo, "cloakAnchor");
            // dropPoint sits at (-3, -4, 0) from the visual, while hitTarget and cloakAnchor sit
            // at its origin.
            Child(visualGo, "dropPoint", new Vector3(-3f, -4f, 0f));
            GameObject cloak = Child(visualGo, "cloak");
            cloak.AddComponent<MeshRenderer>();
            Add<Cmp_BattleCloack>(cloak);
            // The coin prefab is not parented to the battle; it reaches the visual only through
            // its CoinControl.
            GameObject coin = HostAssets.CreatePrefab("coinGermes");
            Cmp_BattleVisualGermes visual = Add<Cmp_BattleVisualGermes>(visualGo);
            Set(visual, "m_battle", battleModel);
            Set(visual, "battleCamera", sticker);
            Set(visual, "coinGermesPrefab", Add<CoinControl>(coin));
            Set(visual, "ex_Cloack", Add<exSpriteAnimation>(cloak));
            // hit_effect is assigned directly, while the other fields of the visual go through
            // Set.
            visual.hit_effect = Child(visualGo, "hitEffect").AddComponent<ParticleSystem>();

            // The life bar: a row of teeth for each fighter along its curve.
            GameObject lifeBarGo = Child(root, "lifeBar");
            GameObject barGo = Child(lifeBarGo, "bar");
            ModelSheme bar = Model(barGo, new[] { "perseyCurve", "germesCurve", "tooth" });
            foreach (string curve in new[] { "perseyCurve", "germesCurve" })
            {
                GameObject crv = Child(barGo, curve);
                // Each curve gets four points, p0 to p3, at (0,0), (1,1), (2,0) and (3,1): a
                // zigzag along x.
                for (int i = 0; i < 4; i++) Child(crv, "p" + i, new Vector3(i, i % 2, 0f));
            }
            // The single tooth child is what the teeth counted by Teeth are cloned from, as their
            // name tooth(Clone) shows.
            Child(barGo, "tooth");
            GameObject text = HostAssets.CreatePrefab("lifesText");
            text.AddComponent<MeshFilter>();
            text.AddComponent<MeshRenderer>();
            // One FontDrawer prefab serves as the text for both the hero's and Hermes's lives.
            FontDrawer lifesText = Add<FontDrawer>(text);
            Cmp_BattleLifeBarGermes lifeBar = Add<Cmp_BattleLifeBarGermes>(lifeBarGo);
            Set(lifeBar, "battleGame", battleGame);
            Set(lifeBar, "m_lifeBar", bar);
            // toothBreak is a model with no object names and a single break clip.
            Set(lifeBar, "m_toothBreak", Model(Child(lifeBarGo, "toothBreak"), new string[0], "break"));
            Set(lifeBar, "pEffLifeBarHit", Child(lifeBarGo, "hitEffect").AddComponent<ParticleSystem>());
            Set(lifeBar, "lifesPerseyTextPrefab", lifesText);
            Set(lifeBar, "lifesGermesTextPrefab", lifesText);

            Set(battleGame, "battleVisual", visual);
            Set(battleGame, "lifeBar", lifeBar);
            // The final test uses this hook to set germesLifes and finalBattleNumber to 1.
            if (tune != null) tune(battleGame);
            HostAssets.Add("_playObjects/BattleGermes", root);

            GameObject sheep = HostAssets.CreatePrefab("DevilSheep");
            // The henchman prefab is registered under _playObjects, like the battle and the hero.
            Add<BattleHenchman>(sheep);
            HostAssets.Add("_playObjects/DevilSheep", sheep);
            GameObject persey = HostAssets.CreatePrefab("Player");
            Add<DroppedPersey>(persey);
            HostAssets.Add("_playObjects/Player", persey);

            new GameObject("PlayObjectStorage").AddComponent<PlayObjectStorage>();
            // One frame is run so the new objects have started before a test goes on.
            Frames(1);
        }

        /// <summary>Hermes is caught: the storage hands out the battle, which starts.</summary>
        private void StartBattle()
        {
            // The battle is placed at (10, 3, 0) with no rotation. game and recorder are read from
            // this instance, not from the prefab. Find splits "lifeBar/bar" on '/' and matches
            // child names one level at a time.
            PlayObject battle = PlayObjectStorage.GetInstance().CreatePlayObjectByName(Constants.KEY_NAME_BATTLE_GERMES, new Vector3(10f, 3f, 0f), Quaternion.identity);
            game = battle.GetComponent<Cmp_BattleGermesGame>();
            recorder = battle.GetComponent<BattleRecorder>();
            Transform bar = battle.transform.Find("lifeBar/bar");
            perseyTeeth = bar.Find("perseyCurve");
            germesTeeth = bar.Find("germesCurve");
        }

        /// <summary>
        /// Counts only direct children named tooth(Clone), so the curve points p0 to p3 are left
        /// out. It gives 6 for the hero and 10 for Hermes at the start of a default battle.
        /// </summary>
        private static int Teeth(Transform curve)
        {
            int n = 0;
            foreach (Transform t in curve) if (t.name == "tooth(Clone)") n++;
            return n;
        }

        private BattleHenchman WaitForHenchman()
        {
            // Steps up to 300 single frames, then asserts, so a test stops here rather than going
            // on with a null henchman.
            for (int i = 0; i < 300 && game.CurrentHenchman == null; i++) Frames(1);
            Assert.NotNull(game.CurrentHenchman);
            return game.CurrentHenchman;
        }

        /// <summary>A tap at this world point, seen through the main camera.</summary>
        private static void TapAt(Vector3 worldPos)
        {
            // The world point goes to the screen through the main camera, and two frames run after
            // the tap so the battle can react.
            Vector3 screen = Camera.main.WorldToScreenPoint(worldPos);
            HostInput.Tap(new Vector2(screen.x, screen.y));
            Frames(2);
        }

        /// <summary>
        /// For example, Repeat(2, A, B) gives A, B, A, B.
        /// </summary>
        private static List<BattleEvent> Repeat(int times, params BattleEvent[] events)
        {
            var list = new List<BattleEvent>();
            for (int i = 0; i < times; i++) list.AddRange(events);
            return list;
        }

        /// <summary>
        /// The opening events that every expected list in these tests starts with, before the first
        /// SheepArrived.
        /// </summary>
        private static readonly BattleEvent[] Countdown = { BattleEvent.Ready, BattleEvent.Steady, BattleEvent.SteadySheep, BattleEvent.SheepsOut, BattleEvent.Fight };

        [Fact]
        public void TappedHenchmenBeatHermesAndHisCoinsAreMultipliedIntoTheRun()
        {
            BuildScene();
            PropertiesResolverCoins.ValueHermesCoinMultiplier = 1.5f;
            GameInfo info = GameInfo.GetInstance();
            // These counts live outside the battle, so the test compares differences from these
            // starting values.
            int coins = info.GetCoin(), hermesCoins = info.HermesCoinCount, statMultiplied = Germes.StatTotalCoinMultiplied;

            StartBattle();
            Assert.Same(game, Cmp_BattleGermesGame.Instance);
            // The battle is still READY right after it is created, before the countdown has run.
            Assert.Equal(Cmp_BattleGermesGame.State.READY, game.curState);
            Assert.Equal(6, Teeth(perseyTeeth));
            Assert.Equal(10, Teeth(germesTeeth));

            // Hermes has 10 teeth and the hero's power is 1: ten henchmen struck.
            for (int hit = 0; hit < 10; hit++)
            {
                BattleHenchman henchman = WaitForHenchman();
                // The battle is in PLAYER_PLAY while a henchman waits to be tapped.
                Assert.Equal(GameState.PLAYER_PLAY, game.curState);
                TapAt(henchman.PlayTransform.position);
                Assert.Null(game.CurrentHenchman);
                Assert.False(henchman.gameObject.active);
            }
            // One more frame after the tenth strike moves the battle to FINISH.
            Frames(1);
            Assert.Equal(Cmp_BattleGermesGame.State.FINISH, game.curState);
            Assert.Equal(6, Teeth(perseyTeeth));
            Assert.Equal(0, Teeth(germesTeeth));
            Assert.Equal(1, game.battleCount);

            // The finishing hits play, and the last one ends the battle.
            Frames(60);
            var expected = new List<BattleEvent>(Countdown);
            // Nine plain strikes come first. The tenth also sends Win between Attak and
            // SheepTapEnd, and the finishing events follow it.
            expected.AddRange(Repeat(9, BattleEvent.SheepArrived, BattleEvent.SheepTap, BattleEvent.AttakStart, BattleEvent.Attak, BattleEvent.SheepTapEnd));
            expected.AddRange(new[] { BattleEvent.SheepArrived, BattleEvent.SheepTap, BattleEvent.AttakStart, BattleEvent.Attak, BattleEvent.Win,
                BattleEvent.SheepTapEnd, BattleEvent.PreFinalHit, BattleEvent.FinalBattleWinAnim, BattleEvent.Over });
            Assert.Equal(expected, recorder.Events);
            // Every Attak carries the hero's power, 1.
            Assert.All(recorder.DataOf(BattleEvent.Attak), d => Assert.Equal(1, (int)d));
            Assert.Equal(1f, (float)recorder.DataOf(BattleEvent.AttakStart)[0]);
            // The tenth AttakStart carries 0.1, compared to four decimal places.
            Assert.Equal(0.1f, (float)recorder.DataOf(BattleEvent.AttakStart)[9], 4);
            Assert.IsType<Vector3>(recorder.DataOf(BattleEvent.SheepTap)[0]);
            Assert.Equal((int)BattleEvent.Win, (int)recorder.DataOf(BattleEvent.Over)[0]);

            // 10 coins a hit, times 1.5: 15 a hit into the run, 5 of them the multiplier's.
            Assert.Equal(150, info.GetCoin() - coins);
            Assert.Equal(150, info.HermesCoinCount - hermesCoins);
            Assert.Equal(50, Germes.StatTotalCoinMultiplied - statMultiplied);

            // Over: the battle goes back to the storage and the hero is dropped where the battle model lets him go.
            Assert.Equal(Cmp_BattleGermesGame.State.NONE, game.curState);
            Assert.False(game.gameObject.active);
            // The hero is looked up among the scene's objects and must be active once dropped.
            DroppedPersey persey = Object.FindObjectOfType<DroppedPersey>();
            Assert.NotNull(persey);
            Assert.True(persey.gameObject.active);
        }

        [Fact]
        public void HenchmenLeftAloneHitTheHeroUntilHisTeethRunOutAndTheBattleIsLost()
        {
            BuildScene();
            int coins = GameInfo.GetInstance().GetCoin();
            StartBattle();

            // Each henchman's time runs out: it hits for Hermes's power, 2 teeth of the hero's 6.
            WaitForHenchman();
            // Sixty-one frames after the henchman arrives, its time has run out and it has hit the
            // hero. GetRange(5, 3) takes the three events right after the five of Countdown.
            Frames(61);
            Assert.Equal(new[] { BattleEvent.SheepArrived, BattleEvent.DamageStart, BattleEvent.Damage },
                recorder.Events.GetRange(5, 3));
            // 6 teeth - 2 = 4 for the hero; Hermes is untouched at 10.
            Assert.Equal(4, Teeth(perseyTeeth));
            Assert.Equal(10, Teeth(germesTeeth));

            // This gives time for two more hits (4, then 2, then 0 teeth), followed by Lose and
            // the closing events.
            Frames(30 * 10);
            var expected = new List<BattleEvent>(Countdown);
            // Three damage rounds, because 6 teeth / 2 per hit = 3.
            expected.AddRange(Repeat(3, BattleEvent.SheepArrived, BattleEvent.DamageStart, BattleEvent.Damage));
            expected.AddRange(new[] { BattleEvent.Lose, BattleEvent.Kick, BattleEvent.Kick, BattleEvent.Kick,
                BattleEvent.PreFinalHit, BattleEvent.FinalBattleWinAnim, BattleEvent.Over });
            Assert.Equal(expected, recorder.Events);
            Assert.All(recorder.DataOf(BattleEvent.Damage), d => Assert.Equal(2, (int)d));
            Assert.Equal((int)BattleEvent.Lose, (int)recorder.DataOf(BattleEvent.FinalBattleWinAnim)[0]);
            Assert.Equal((int)BattleEvent.Lose, (int)recorder.DataOf(BattleEvent.Over)[0]);
            Assert.Equal(0, game.battleCount);
            // A lost battle adds no coins.
            Assert.Equal(coins, GameInfo.GetInstance().GetCoin());
            Assert.False(game.gameObject.active);
        }

        [Fact]
        public void TapsMissBesideTheHenchmanWaitForTheLightningAndTheUpgradesWidenTheStrike()
        {
            BuildScene();
            StartBattle();
            BattleHenchman henchman = WaitForHenchman();
            Vector3 pos = henchman.PlayTransform.position;
            int before = recorder.Events.Count;

            // 3 units beside a henchman of radius 1.5: a miss. A tap 0.07 s later finds the lightning recharging.
            TapAt(pos + new Vector3(3f, 0f, 0f));
            TapAt(pos);
            Frames(10);
            // Only the miss and its SheepTapEnd are recorded; the quick second tap on the henchman
            // adds nothing.
            Assert.Equal(new[] { BattleEvent.SheepMiss, BattleEvent.SheepTapEnd }, recorder.Events.GetRange(before, recorder.Events.Count - before));
            Assert.Same(henchman, game.CurrentHenchman);

            // 2 units below it misses, until the lightning radius upgrade's side bolt lands 1.5 above the tap.
            TapAt(pos + new Vector3(0f, -2f, 0f));
            // Ten frames pass after the miss before the next tap, unlike the 0.07 s tap above.
            Frames(10);
            Assert.Equal(BattleEvent.SheepMiss, recorder.Events[recorder.Events.Count - 2]);
            PropertiesResolverHermes.ValueLightingRadius = 1f;
            // The side bolt lands 1.5 above the tap at -2, which is 0.5 below the centre and
            // inside the radius of 1.5.
            TapAt(pos + new Vector3(0f, -2f, 0f));
            Assert.Equal(new[] { BattleEvent.SheepTap, BattleEvent.AttakStart, BattleEvent.Attak, BattleEvent.SheepTapEnd },
                recorder.Events.GetRange(recorder.Events.Count - 4, 4));
            // 10 teeth - 1 = 9.
            Assert.Equal(9, Teeth(germesTeeth));

            // The hit radius upgrade doubles the radius: 2.5 beside the next one strikes it, and a helmet's power
            // takes a second tooth.
            PropertiesResolverHermes.ValueLightingRadius = 0f;
            PropertiesResolverHermes.ValueHitRadiusIncreasePercent = 100f;
            PropertiesResolverHermes.ValuePerseyPowerHelmet = 1;
            henchman = WaitForHenchman();
            // 1.5 × (1 + 100 / 100) = 3.
            Assert.Equal(3f, henchman.Radius);
            // 2.5 is inside the radius of 3. With ValueLightingRadius back at 0 there is no side
            // bolt, so the radius alone makes this strike.
            TapAt(henchman.PlayTransform.position + new Vector3(2.5f, 0f, 0f));
            // Index 1 is this test's second strike: power 1 + helmet 1 = 2, leaving 9 - 2 = 7
            // teeth.
            Assert.Equal(2, (int)recorder.DataOf(BattleEvent.Attak)[1]);
            Assert.Equal(7, Teeth(germesTeeth));

            // A defence helmet holds off one tooth of Hermes's 2 when the next one hits.
            PropertiesResolverHermes.ValuePerseyDeffenceHelmet = 1;
            WaitForHenchman();
            Frames(61);
            // Damage[0] is the first damage in this test: 2 - 1 = 1, so the hero goes from 6 teeth
            // to 5.
            Assert.Equal(1, (int)recorder.DataOf(BattleEvent.Damage)[0]);
            Assert.Equal(5, Teeth(perseyTeeth));
        }

        [Fact]
        public void TheWinThatMakesTheFinalBattleNumberEndsAfterTheFinalScene()
        {
            // Hermes gets one tooth, and the first won battle is the final one, so a single tap
            // wins it.
            BuildScene(g => { Set(g, "germesLifes", 1); Set(g, "finalBattleNumber", 1); });
            StartBattle();
            TapAt(WaitForHenchman().PlayTransform.position);

            // The finishing hits end in Final; the battle lasts until the final scene has played.
            for (int i = 0; i < 90 && !recorder.Events.Contains(BattleEvent.Final); i++) Frames(1);
            Assert.Contains(BattleEvent.Final, recorder.Events);
            Frames(10);
            // Ten frames after Final there is still no Over and the battle is still active.
            Assert.DoesNotContain(BattleEvent.Over, recorder.Events);
            Assert.True(game.gameObject.active);
            Frames(30);

            var expected = new List<BattleEvent>(Countdown);
            expected.AddRange(new[] { BattleEvent.SheepArrived, BattleEvent.SheepTap, BattleEvent.AttakStart, BattleEvent.Attak, BattleEvent.Win,
                BattleEvent.SheepTapEnd, BattleEvent.PreFinalHit, BattleEvent.FinalBattleWinAnim, BattleEvent.Final, BattleEvent.Over });
            Assert.Equal(expected, recorder.Events);
            // The closing events carry Final as the outcome, where the first test's carry Win.
            Assert.Equal((int)BattleEvent.Final, (int)recorder.DataOf(BattleEvent.FinalBattleWinAnim)[0]);
            Assert.Equal((int)BattleEvent.Final, (int)recorder.DataOf(BattleEvent.Over)[0]);
            // The final win still counts as a won battle.
            Assert.Equal(1, game.battleCount);
        }
    }
}
