// Stand-in written from the program's callers: namespace BRITEVEX.Jackpot.API.Proxy is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Proxy
{
}
