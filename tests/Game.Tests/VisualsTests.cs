/*
 * These tests cover ModelSheme animation playback and BackgroundController switching. Two
 * recorders implement the listener interfaces and only append strings to lists, so each test
 * compares call logs. BuildModel adds the Animation, MdAnimation and ModelSheme while the object
 * is inactive and activates it last. That way ModelSheme's Awake runs only after the clips and
 * their baked event times are in place. Time is advanced in frames, with the comments taking each
 * frame as 1/30 s.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class VisualsTests : EngineTest
    {
        /// <summary>
        /// Used as the tolerance for when an event fires: one frame after its nominal time.
        /// </summary>
        private const float Frame = 1f / 30f;

        private class AnimRecorder : IAnimEventListener
        {
            /// <summary>
            /// Event and cycle calls in the order they arrive, for example "event step" then "cycle
            /// run".
            /// </summary>
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// The clip time read from the scheme during each event call, showing how far past the
            /// event time it fired.
            /// </summary>
            public readonly List<float> EventTimes = new List<float>();

            public void AnimEvent(string eventName, ModelSheme mdScheme)
            {
                Log.Add("event " + eventName);
                EventTimes.Add(mdScheme.GetCurAnimTime());
            }

            public void AnimCycleEvent(string animName, ModelSheme mdScheme)
            {
                Log.Add("cycle " + animName);
            }

            /// <summary>
            /// Counts only exact matches of the whole entry.
            /// </summary>
            public int Count(string entry) { return Log.FindAll(e => e == entry).Count; }
        }

        private class BgRecorder : IBackgroundListener
        {
            public readonly List<string> Log = new List<string>();

            public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent)
            {
                // Enums format by name, giving entries such as "Showed INFERNO".
                Log.Add(bgEvent + " " + bgType);
            }
        }

        /// <summary>A model whose Animation has a looping "run" (1 s, event "step" at 0.5 s) and a "jump" that plays once
        /// (0.5 s, event "top" at 0.25 s); the event times are baked into its MdAnimation.</summary>
        private static ModelSheme BuildModel()
        {
            var go = new GameObject("model");
            go.SetActive(false);
            var anim = go.AddComponent<Animation>();
            anim.AddClip(new AnimationClip { length = 1f, wrapMode = WrapMode.Loop }, "run");
            anim.AddClip(new AnimationClip { length = 0.5f, wrapMode = WrapMode.Once }, "jump");
            // The arrays are read in parallel, one event per clip: "run" gets "step" at 0.5 s and
            // "jump" gets "top" at 0.25 s.
            go.AddComponent<MdAnimation>().SetEventArrays(new[] { "run", "jump" }, new[] { 1, 1 }, new[] { "step", "top" }, new[] { 0.5f, 0.25f });
            var model = go.AddComponent<ModelSheme>();
            go.SetActive(true);
            return model;
        }

        [Fact]
        public void ModelShemeCallsEventsAtTheirTimeAndCycleEventsAtEachLoop()
        {
            ModelSheme model = BuildModel();
            var recorder = new AnimRecorder();
            model.AddEvent("step", "run", recorder);
            model.AddCycleEvent("run", recorder);
            // The event time is readable before anything plays.
            Assert.Equal(0.5f, model.GetEventTime("step", "run"));

            model.Play("run");
            Frames(12);                                   // 0.4 s
            Assert.Empty(recorder.Log);
            Frames(8);                                    // 0.67 s: the event, once, in the frame that passed 0.5 s
            Assert.Equal(new[] { "event step" }, recorder.Log);
            // Frame 15 reaches 0.5 s, so the recorded time lies between 0.5 s and one frame later.
            Assert.InRange(recorder.EventTimes[0], 0.5f, 0.5f + Frame);
            Frames(20);                                   // 1.33 s: the first loop
            Assert.Equal(new[] { "event step", "cycle run" }, recorder.Log);
            Frames(25);                                   // 2.17 s
            // By 2.17 s the step has passed at 0.5 s and 1.5 s, and the clip has looped at 1 s and
            // 2 s.
            Assert.Equal(2, recorder.Count("event step"));
            Assert.Equal(2, recorder.Count("cycle run"));
            Assert.True(model.IsPlaying("run"));
            Assert.Equal("run", model.GetCurAnimStateName());
            Assert.Equal(1f, model.GetCurAnimLenght());
        }

        [Fact]
        public void ModelShemeClipThatDoesNotLoopStopsAtItsEnd()
        {
            ModelSheme model = BuildModel();
            var recorder = new AnimRecorder();
            model.AddEvent("top", "jump", recorder);
            model.AddCycleEvent("jump", recorder);

            model.Play("jump");
            Frames(10);                                   // 0.33 s
            Assert.True(model.IsPlaying());
            // "top" at 0.25 s has already fired by 0.33 s.
            Assert.Equal(new[] { "event top" }, recorder.Log);
            Frames(10);                                   // past 0.5 s
            Assert.False(model.IsPlaying());
            Assert.False(model.IsPlaying("jump"));
            Assert.Equal(new[] { "event top", "cycle jump" }, recorder.Log);
            // The stopped clip's time stays at its 0.5 s length.
            Assert.Equal(0.5f, model.GetCurAnimTime());
            Frames(30);
            // Thirty more frames raise nothing further from a stopped clip.
            Assert.Equal(2, recorder.Log.Count);
        }

        [Fact]
        public void ModelShemeSpeedDelayAndUnknownClips()
        {
            ModelSheme model = BuildModel();
            var recorder = new AnimRecorder();
            model.AddCycleEvent("jump", recorder);

            // Twice the speed: the half-second clip ends within 8 frames.
            model.Play("jump");
            // Setting the speed after Play applies to the current clip: 0.5 s at double speed is
            // 0.25 s, or 7.5 frames, so 8 frames finish it.
            model.SetCurAnimSpeed(2f);
            Assert.Equal(2f, model.GetCurAnimSpeed());
            Frames(8);
            Assert.Equal(new[] { "cycle jump" }, recorder.Log);

            // A delayed start counts as playing and holds the clip at its start.
            model.Play("jump", 0.5f);
            // Ten frames are 0.33 s, still inside the 0.5 s delay.
            Frames(10);
            Assert.True(model.IsPlaying("jump"));
            Assert.Equal(0f, model.GetCurAnimTime());

            // A clip the model lacks: Play stops the model, PlayIfAnimationExist leaves it playing.
            model.Play("run");
            // "fly" is not a clip, so only the checking call is harmless.
            model.PlayIfAnimationExist("fly");
            Assert.True(model.IsPlaying("run"));
            model.Play("fly");
            Assert.False(model.IsPlaying());
            // An unknown clip gives an event time of -1.
            Assert.Equal(-1f, model.GetEventTime("step", "fly"));
        }

        [Fact]
        public void ModelShemeDefaultClipEndsTheObjectThroughModelSchemeDestroyOnPlayEnd()
        {
            var go = new GameObject("smoke");
            go.SetActive(false);
            // The clip becomes the Animation's default. At 0.3 s it lasts 9 frames.
            go.AddComponent<Animation>().clip = new AnimationClip { name = "puff", length = 0.3f };
            go.AddComponent<ModelSheme>();
            go.AddComponent<ModelSchemeDestroyOnPlayEnd>();
            go.SetActive(true);

            Frames(5);
            // Five frames (0.17 s) in, the object still exists.
            Assert.True(go);
            Frames(10);
            // Fifteen frames (0.5 s) in, the clip has ended and the object is destroyed; Unity's
            // bool conversion turns false for a destroyed object.
            Assert.False(go);
        }

        [Fact]
        public void SwitchBackgroundTellsListenersAndCurrentBgFollows()
        {
            var go = new GameObject("Backgrounds");
            var controller = go.AddComponent<BackgroundController>();
            var stages = go.AddComponent<BackgroundStageController>();
            var recorder = new BgRecorder();
            controller.AddListener(recorder);
            // A frame passes before Instance and CurrentBG are checked.
            Frames(1);
            Assert.Same(controller, BackgroundController.Instance);
            Assert.Equal(BackgroundType.NONE, controller.CurrentBG);

            controller.SwitchBackground(BackgroundType.INFERNO, true, false, null);
            // Leaving NONE, the new background is first initialised and then shown.
            Assert.Equal(new[] { "Initilized INFERNO", "Showed INFERNO" }, recorder.Log);
            Assert.Equal(BackgroundType.INFERNO, controller.CurrentBG);
            Assert.Equal(BackgroundStage.FIRST, stages.CurrStage);

            recorder.Log.Clear();
            bool switched = false;
            controller.SwitchBackground(BackgroundType.FROZEN, false, false, () => switched = true);
            // Leaving a shown background hides it before the new one shows, and the callback runs.
            Assert.Equal(new[] { "Hided INFERNO", "Showed FROZEN" }, recorder.Log);
            Assert.Equal(BackgroundType.FROZEN, controller.CurrentBG);
            Assert.True(switched);
            // The stage advances one step for each switch that took place.
            Assert.Equal(BackgroundStage.SECOND, stages.CurrStage);

            // The background already shown is switched again only when forced (after a battle).
            recorder.Log.Clear();
            controller.SwitchBackground(BackgroundType.FROZEN, false, false, null);
            // The same background without the force flag causes no events and no stage change.
            Assert.Empty(recorder.Log);
            controller.SwitchBackground(BackgroundType.FROZEN, false, true, null);
            // With the force flag set, the same background is hidden and shown again, and the
            // stage advances.
            Assert.Equal(new[] { "Hided FROZEN", "Showed FROZEN" }, recorder.Log);
            Assert.Equal(BackgroundStage.THIRD, stages.CurrStage);

            recorder.Log.Clear();
            controller.RemoveListener(recorder);
            controller.SwitchBackground(BackgroundType.STADION, false, false, null);
            Assert.Empty(recorder.Log);
            Assert.Equal(BackgroundType.STADION, controller.CurrentBG);
            // Without a listener the switch still happens, while the stage stays at THIRD.
            Assert.Equal(BackgroundStage.THIRD, stages.CurrStage);
        }

        [Fact]
        public void BackgroundTimeOfDayTurnsAfterTheDay()
        {
            var controller = new GameObject("Backgrounds").AddComponent<BackgroundController>();
            Frames(1);
            controller.SwitchBackground(BackgroundType.STADION, true, false, null);
            Assert.Equal(SkyState.Day, controller.CurrentNychthemeron());

            Frames(30 * 59);
            // After 59 s of frames it is still day.
            Assert.Equal(SkyState.Day, controller.CurrentNychthemeron());
            Frames(30 * 2);
            // Two seconds more and it is evening, so at 30 frames a second the day ends between 59
            // s and 61 s.
            Assert.Equal(SkyState.Evening, controller.CurrentNychthemeron());

            // A new run starts in the day again.
            controller.SwitchBackground(BackgroundType.STADION, true, true, null);
            // A forced switch to the same background brings the sky back to day.
            Assert.Equal(SkyState.Day, controller.CurrentNychthemeron());
        }
    }
}
