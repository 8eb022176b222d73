// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.Property.Cache is used here but not held by this program.

namespace BRITEVEX.Contracts.Property.Cache
{
}
