// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.StartReelHighlightIntervalActionBuilder is used here but not held by this program.
// Lights the reel's anticipator on the icon at its position among the reel's icons.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    /// <summary>
    /// Makes a one-step action that starts the anticipator highlight on one reel. Its values are
    /// fixed at construction, so every action it builds lights the same reel and icon.
    /// </summary>
    public class StartReelHighlightIntervalActionBuilder : IIntervalActionBuilder
    {
        /// <summary>
        /// May be null; the built action then does nothing.
        /// </summary>
        private readonly global::ReelsEngine.IReelAnimationActivator _anticipatorActivator;
        private readonly global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher _slotEventDispatcher;
        private readonly int _reelNumber;
        private readonly int _iconPositionInReelIcons;
        private readonly int _iconIndex;

        public StartReelHighlightIntervalActionBuilder(global::ReelsEngine.IReelAnimationActivator anticipatorActivator, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            int reelNumber, int iconPositionInReelIcons, int iconIndex)
        {
            _anticipatorActivator = anticipatorActivator;
            _slotEventDispatcher = slotEventDispatcher;
            _reelNumber = reelNumber;
            _iconPositionInReelIcons = iconPositionInReelIcons;
            _iconIndex = iconIndex;
        }

        /// <summary>
        /// Each call builds a new action. The ReelActivatorParameters are created only when the
        /// action runs, from the reel number, the icon position and the icon index in that order,
        /// for example reel 2, position 1, icon 7.
        /// </summary>
        public AbstractIntervalAction BuildAnimation() => new FuncIntervalAction(() =>
            _anticipatorActivator?.Start(new global::ReelsEngine.ReelActivatorParameters(_reelNumber, _iconPositionInReelIcons, _iconIndex)));
    }
}
