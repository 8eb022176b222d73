/*
 * Helpers that add big-video steps to a win animation only for super stacks of the high icons.
 * Both methods return the given action unchanged when the stack is invalid or its icon is not
 * high. Otherwise one prepends the sound and a BigVideoAction, and the other delegates to
 * BigVideoUtils.
 */
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    internal static class GoddessesOfTroyUtils
    {
        public const int ReelForAnticipator = 3;
        /// <summary>
        /// Evaluates to icon ids 1, 3, 4, 5 and 6.
        /// </summary>
        public static readonly int[] HighIcons = Enumerable.Range(1, 6).Except(new[] { 2 }).ToArray();

        public static AbstractIntervalAction AppendBigVideoAction(AbstractIntervalAction baseAction, ReelEngine engine, IIconModel iconModel, ResponseSuperStackDetector detector, SpinResponseEx response, BigVideoActivator videoActivator, SoundNode sound)
        {
            var superStack = detector.GetSuperStack(response);
            if (!superStack.IsValid || !HighIcons.Contains(superStack.IconId))
            {
                return baseAction;
            }
            // The sound starts instantly, then the big video runs, and the original action plays
            // only after it.
            return new SeriesAction(
                new FuncIntervalAction(() => sound.Play(), true),
                new BigVideoAction(engine, iconModel, detector, response, videoActivator),
                baseAction);
        }

        public static AbstractIntervalAction AppendDecodeAction(AbstractIntervalAction baseAction, SuperStackDescription superStack, MachinesEventAggregator aggregator, Common.BigVideo.IBigVideoObject bigVideo)
        {
            // A valid stack of icon 2 also gets baseAction back unchanged.
            if (!superStack.IsValid || !HighIcons.Contains(superStack.IconId))
            {
                return baseAction;
            }
            return BigVideoUtils.AppendDecodeAction(baseAction, superStack, aggregator, bigVideo);
        }
    }
}
