// The program's own namespace, named by its callers: namespace BRITEVEX.ContributiveBonus.Api.Models holds nothing they use.

namespace BRITEVEX.ContributiveBonus.Api.Models
{
}
