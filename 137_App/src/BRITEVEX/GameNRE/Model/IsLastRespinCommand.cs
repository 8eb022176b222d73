// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IsLastRespinCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class IsLastRespinCommand
    {
        public IsLastRespinCommand() { }
        public virtual dynamic GetCommandResult() => default;
        public IsLastRespinCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) { }
    }
}
