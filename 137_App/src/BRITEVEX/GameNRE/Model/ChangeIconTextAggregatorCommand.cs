// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ChangeIconTextAggregatorCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ChangeIconTextAggregatorCommand
    {
        public ChangeIconTextAggregatorCommand() { }
        public ChangeIconTextAggregatorCommand(global::BRITEVEX.Machines.Slots.Components.ViewReelsIconTextReplacement.ViewReelsIconTextSourceCommand viewCommand, dynamic iconModel) { }
        public virtual void Execute() { }
    }
}
