// Written from the program's callers: namespace BRITEVEX.AdventuresJackpot.API.Service is named by the wheel popup, which uses nothing from it.

namespace BRITEVEX.AdventuresJackpot.API.Service
{
}
