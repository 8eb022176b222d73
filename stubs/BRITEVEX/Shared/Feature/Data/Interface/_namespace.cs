// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Feature.Data.Interface is used here but not held by this program.

namespace BRITEVEX.Shared.Feature.Data.Interface
{
}
