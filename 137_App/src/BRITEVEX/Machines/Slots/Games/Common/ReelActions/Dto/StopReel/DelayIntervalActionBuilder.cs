// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.DelayIntervalActionBuilder is used here but not held by this program.
// A pause of the given milliseconds in a reel's stop.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class DelayIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly int _duration;

        public DelayIntervalActionBuilder(int duration)
        {
            _duration = duration;
        }

        public AbstractIntervalAction BuildAnimation() => new EmptyIntervalAction(_duration);
    }
}
