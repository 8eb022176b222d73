// Stand-in written from the program's callers: namespace BRITEVEX.MAAS.Machines.Models is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.Models
{
}
