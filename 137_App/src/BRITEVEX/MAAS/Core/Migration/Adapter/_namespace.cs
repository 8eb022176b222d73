// Stand-in written from the program's callers: namespace BRITEVEX.MAAS.Core.Migration.Adapter is used here but not held by this program.

namespace BRITEVEX.MAAS.Core.Migration.Adapter
{
}
