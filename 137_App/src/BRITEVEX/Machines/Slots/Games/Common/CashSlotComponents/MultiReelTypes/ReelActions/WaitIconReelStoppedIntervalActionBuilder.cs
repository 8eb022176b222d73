// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.WaitIconReelStoppedIntervalActionBuilder
// is used here but not held by this program: builds the action that waits until an icon reel (its reel and line) reports it is idle again.
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.IconReels;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public class WaitIconReelStoppedIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly IIconReelFeedback _iconReelFeedback;
        private readonly int _reel;
        private readonly int _line;

        public WaitIconReelStoppedIntervalActionBuilder(IIconReelFeedback iconReelFeedback, int reel, int line)
        {
            _iconReelFeedback = iconReelFeedback;
            _reel = reel;
            _line = line;
        }

        public AbstractIntervalAction BuildAnimation()
        {
            var wait = new WaitAction();
            IconReelStateChangedDelegate onStateChanged = null;
            onStateChanged = (reel, line, state) =>
            {
                if (reel != _reel || line != _line || state != IconReelSlotState.Idle)
                    return;
                _iconReelFeedback.OnReelStateChanged -= onStateChanged;
                wait.Skip = true;
            };
            _iconReelFeedback.OnReelStateChanged += onStateChanged;
            return wait;
        }
    }
}
