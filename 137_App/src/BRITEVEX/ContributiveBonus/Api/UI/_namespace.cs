// The program's own namespace, named by its callers: namespace BRITEVEX.ContributiveBonus.Api.UI holds nothing they use.

namespace BRITEVEX.ContributiveBonus.Api.UI
{
}
