// Stand-in written from the program's callers: namespace BRITEVEX.CommunalJackpot.API.Contracts is used here but not held by this program.

namespace BRITEVEX.CommunalJackpot.API.Contracts
{
}
