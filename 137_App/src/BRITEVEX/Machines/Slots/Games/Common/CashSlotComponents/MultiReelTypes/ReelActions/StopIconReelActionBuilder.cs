// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.StopIconReelActionBuilder
// is used here but not held by this program: builds the action that stops an icon reel (its reel and line) on the response's icon.
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.IconReels;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public class StopIconReelActionBuilder : IIntervalActionBuilder
    {
        private readonly IIconReelControl _iconReelControl;
        private readonly int _reel;
        private readonly int _line;
        private readonly int _iconId;

        public StopIconReelActionBuilder(IIconReelControl iconReelControl, int reel, int line, int iconId)
        {
            _iconReelControl = iconReelControl;
            _reel = reel;
            _line = line;
            _iconId = iconId;
        }

        public AbstractIntervalAction BuildAnimation() => new FuncIntervalAction(() => _iconReelControl.StopIconReel(_reel, _line, _iconId));
    }
}
