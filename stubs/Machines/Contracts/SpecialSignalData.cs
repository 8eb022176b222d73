// Stand-in written from the program's callers: Machines.Contracts.SpecialSignalData is used here but not held by this program.

namespace Machines.Contracts
{
    public partial class SpecialSignalData
    {
    }
}
