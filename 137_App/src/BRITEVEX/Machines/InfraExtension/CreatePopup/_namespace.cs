// Stand-in written from the program's callers: namespace BRITEVEX.Machines.InfraExtension.CreatePopup is used here but not held by this program.

namespace BRITEVEX.Machines.InfraExtension.CreatePopup
{
}
