// Stand-in for the reel engine's action plans (ReelsEngine.BaseGame.ActionPlans): the actions a machine's plan builders
// chain for a spin: sounds played and stopped, win lines drawn and blinked, icon animations, the wait for the reels.
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.Lines;

namespace ReelsEngine.BaseGame
{
    public static class ActionPlans
    {
        /// <summary>An action that only waits (the pause after a spin without a win).</summary>
        public static AbstractIntervalAction Delay(float durationInMilliseconds) => new EmptyIntervalAction(durationInMilliseconds);

        public static class Sounds
        {
            public static AbstractIntervalAction Play(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Play());

            public static AbstractIntervalAction PlayLooping(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Play());

            public static AbstractIntervalAction Stop(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Stop());

            public static AbstractIntervalAction FadeStop(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Stop());

            public static AbstractIntervalAction Pause(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Stop());

            /// <summary>The win sound of the sound model, played for as long as the win lines blink.</summary>
            public static AbstractIntervalAction StartLineSound(ReelEngine engine, AnimationLinesData animationData, string animationName, float blinkDuration,
                int blinkIterations, IReelSoundModel sounds, List<int> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels,
                IReelAnimationActivator wildActivator)
            {
                var sound = sounds?.GetWinSound();
                return new SequenceInterval(Play(sound), Delay(blinkDuration * blinkIterations), Stop(sound));
            }
        }

        public static class Line
        {
            /// <summary>Adds the lines to those the renderer draws.</summary>
            public static AbstractIntervalAction AddLinesToDraw(IReelsLinesObject renderer, IEnumerable<ColoringLine> lines) =>
                new FuncIntervalAction(() => renderer.DrawableLines.AddRange(lines));

            public static AbstractIntervalAction ClearLines(IReelsLinesObject renderer) => new FuncIntervalAction(() => renderer.DrawableLines.Clear());

            /// <summary>The drawn lines blink the given times, over the blink duration each.</summary>
            public static AbstractIntervalAction Blink(IReelsLinesObject renderer, float blinkDuration, int blinkIterations) =>
                new EmptyIntervalAction(blinkDuration * blinkIterations);

            public static AbstractIntervalAction EndBlink(IReelsLinesObject renderer, float blinkDuration) => new EmptyIntervalAction(blinkDuration);

            public static AbstractIntervalAction StartAnimationOnIcon(ReelEngine engine, int reelId, int rowId, string animationName) =>
                new FuncIntervalAction(() => engine.StartAnimation(engine.GetStopedEntity(reelId, rowId), animationName));

            public static AbstractIntervalAction StopAnimationOnIcon(ReelEngine engine, int reelId, int rowId, string animationName) =>
                new FuncIntervalAction(() => engine.StopAnimation(engine.GetStopedEntity(reelId, rowId), animationName));

            /// <summary>The drawn win lines blink (the icons' own animations are not played here).</summary>
            public static AbstractIntervalAction StartLineAnimations(ReelEngine engine, IReelsLinesObject lineRenderer, AnimationLinesData animationData,
                string animationName, float blinkDuration, int blinkIterations, List<int> wildIcons, IWildEnumerator wildEnumerator,
                List<List<int>> viewReels, IReelAnimationActivator wildActivator)
                => Blink(lineRenderer, blinkDuration, blinkIterations);
        }

        public static class Spin
        {
            /// <summary>
            /// The reels told in turn (reel 0 first) that it is their turn, through the callback, the given milliseconds apart.
            /// </summary>
            public static AbstractIntervalAction ReelAction(int reelsCount, int reelsDelay, System.Action<int> reelsNumberChange)
            {
                var actions = new List<AbstractIntervalAction>();
                for (var reel = 0; reel < reelsCount; reel++)
                {
                    var current = reel;
                    if (reel > 0)
                        actions.Add(Delay(reelsDelay));
                    actions.Add(new FuncIntervalAction(() => reelsNumberChange?.Invoke(current)));
                }
                return new SequenceInterval(actions);
            }

            /// <summary>Done when the engine's reels have all stopped.</summary>
            public static AbstractIntervalAction WaitForSlotStop(ReelEngine engine) => new WaitForEventAction(h => engine.SlotsStoped += h, h => engine.SlotsStoped -= h);

            /// <summary>Done when the given reel has stopped.</summary>
            public static AbstractIntervalAction WaitForStopReel(ReelEngine engine, int reel) =>
                new WaitForEventAction(h => engine.ReelStoped += r => { if (r == reel) h(); }, h => { });

            /// <summary>The reels stopped on the view reels, the anticipated ones last.</summary>
            public static AbstractIntervalAction AnticipationSpinStop(ReelEngine engine, List<List<int>> viewReels, Config.IAnticipationConfig config,
                Config.ISpinConfig spinConfig, IReelAnimationActivator anticipatorActivator, IReelSoundModel sounds, bool fadeStartSound = true) =>
                new SequenceInterval(new FuncIntervalAction(() =>
                {
                    for (var reel = 0; reel < viewReels.Count; reel++)
                        engine.Stop(reel, viewReels[reel]);
                }), WaitForSlotStop(engine));
        }
    }
}
