// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.ContractsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public static partial class ContractsExtensions
    {
        public static void SetIconModelFactory(this global::BRITEVEX.Machines.Games.Game477.Slot.Icons.RubyVsPearlIconModelComponent self, dynamic factory) { }
    }
}
