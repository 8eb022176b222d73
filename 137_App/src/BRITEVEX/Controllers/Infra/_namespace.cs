// Stand-in written from the program's callers: namespace BRITEVEX.Controllers.Infra is used here but not held by this program.

namespace BRITEVEX.Controllers.Infra
{
}
