// Stand-in written from the program's callers: namespace BRITEVEX.CoinsFlyAnimation.Api.CommandProxies is used here but not held by this program.

namespace BRITEVEX.CoinsFlyAnimation.Api.CommandProxies
{
}
