// Stand-in written from the program's callers: BRITEVEX.Machines.Contracts.MachinesConsts is used here but not held by this program.

namespace BRITEVEX.Machines.Contracts
{
    public partial class MachinesConsts
    {
        public static dynamic VibrateTypes { get; set; }
    }
}
