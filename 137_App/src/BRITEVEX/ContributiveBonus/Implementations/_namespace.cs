// The program's own namespace, named by its callers: namespace BRITEVEX.ContributiveBonus.Implementations holds nothing they use.

namespace BRITEVEX.ContributiveBonus.Implementations
{
}
