// Stand-in for the clans API's namespace BRITEVEX.Clans.API.ClanBanner.Model: 056's clan banner click command imports
// it and uses none of its types.

namespace BRITEVEX.Clans.API.ClanBanner.Model
{
}
