// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.StartIconReelActionBuilder
// is used here but not held by this program: builds the action that starts an icon reel (its reel and line) at the reel's speed.
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.IconReels;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions
{
    public class StartIconReelActionBuilder : IIntervalActionBuilder
    {
        private readonly IIconReelControl _iconReelControl;
        private readonly int _reel;
        private readonly int _line;
        private readonly float _speed;

        public StartIconReelActionBuilder(IIconReelControl iconReelControl, int reel, int line, int iconId, float speed)
        {
            _iconReelControl = iconReelControl;
            _reel = reel;
            _line = line;
            _speed = speed;
        }

        public AbstractIntervalAction BuildAnimation() => new FuncIntervalAction(() => _iconReelControl.StartIconReel(_reel, _line, _speed));
    }
}
