// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsFirstFreeSpinsDetectorCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class IsFirstFreeSpinsDetectorCommand
    {
        public IsFirstFreeSpinsDetectorCommand() { }
        public virtual T GetCommandResult<T>() => default;
        public IsFirstFreeSpinsDetectorCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) { }
    }
}
