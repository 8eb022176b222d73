// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.FuncIntervalActionBuilder is used here but not held by this program.
// Runs the function at its step of a reel's stop.
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public class FuncIntervalActionBuilder : IIntervalActionBuilder
    {
        private readonly System.Action _func;

        public FuncIntervalActionBuilder(System.Action func)
        {
            _func = func;
        }

        public AbstractIntervalAction BuildAnimation() => new FuncIntervalAction(_func);
    }
}
