// Stand-in written from the program's callers: namespace BRITEVEX.MachineStateCore.Constants is used here but not held by this program.

namespace BRITEVEX.MachineStateCore.Constants
{
}
