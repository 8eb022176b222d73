// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsFreeSpinsDetectorCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class IsFreeSpinsDetectorCommand
    {
        public IsFreeSpinsDetectorCommand() { }
        public virtual void Execute() { }
        public virtual dynamic GetCommandResult() => default;
        public IsFreeSpinsDetectorCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) { }
        public virtual bool Result { get; set; }
    }
}
