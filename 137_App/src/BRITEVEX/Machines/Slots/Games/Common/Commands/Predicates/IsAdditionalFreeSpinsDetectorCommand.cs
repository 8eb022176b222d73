// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsAdditionalFreeSpinsDetectorCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class IsAdditionalFreeSpinsDetectorCommand
    {
        public IsAdditionalFreeSpinsDetectorCommand() { }
        public virtual dynamic GetCommandResult() => default;
        public IsAdditionalFreeSpinsDetectorCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) { }
    }
}
