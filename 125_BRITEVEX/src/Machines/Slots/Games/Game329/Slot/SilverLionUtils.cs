/*
 * Holds the high icon set used to pick big video names and builds the step that prepares a super
 * stack big video before a stop animation.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    public static class SilverLionUtils
    {
        public static readonly int[] HighIcons = {2, 3, 4, 5, 6, 7, 12};

        public static AbstractIntervalAction AppendDecodeAction(AbstractIntervalAction baseAction, SpinResponseEx current, ResponseSuperStackDetector detector, MachinesEventAggregator aggregator, IBigVideoObject bigVideo)
        {
            // Detection runs once, when the action is built. The bottom panel is disabled around
            // the video preparation, and when no valid stack is found the panel is re-enabled at
            // once before baseAction runs.
            var superStack = detector.GetSuperStack(current);

            return new SeriesAction(
                new FuncIntervalAction(() => aggregator.DisableBottomPanel.Raise(), true),
                superStack.IsValid ? bigVideo.GetPrepareAction(new BigVideoParameters(superStack)) : new EmptyIntervalAction(),
                new FuncIntervalAction(() => aggregator.EnableBottomPanel.Raise(),true),
                baseAction
            );
        }
    }
}
