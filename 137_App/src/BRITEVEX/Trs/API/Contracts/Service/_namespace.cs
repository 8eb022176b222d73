// Stand-in written from the program's callers: namespace BRITEVEX.Trs.API.Contracts.Service is used here but not held by this program.

namespace BRITEVEX.Trs.API.Contracts.Service
{
}
