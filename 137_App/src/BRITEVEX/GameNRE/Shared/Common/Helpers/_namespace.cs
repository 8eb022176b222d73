// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.Shared.Common.Helpers is used here but not held by this program.

namespace BRITEVEX.GameNRE.Shared.Common.Helpers
{
}
