// Stand-in written from the program's callers: namespace BRITEVEX.Controllers.Common is used here but not held by this program.

namespace BRITEVEX.Controllers.Common
{
}
