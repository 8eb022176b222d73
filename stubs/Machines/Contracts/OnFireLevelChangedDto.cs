// Stand-in written from the program's callers: Machines.Contracts.OnFireLevelChangedDto is used here but not held by this program.

namespace Machines.Contracts
{
    public partial class OnFireLevelChangedDto
    {
    }
}
