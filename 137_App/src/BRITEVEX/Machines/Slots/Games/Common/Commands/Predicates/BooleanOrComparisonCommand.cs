// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.BooleanOrComparisonCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class BooleanOrComparisonCommand
    {
        public BooleanOrComparisonCommand() { }
        public BooleanOrComparisonCommand(dynamic arg0, global::BRITEVEX.Machines.Slots.Games.Common.Commands.ConstantResultCommand<bool> arg1) { }
    }
}
