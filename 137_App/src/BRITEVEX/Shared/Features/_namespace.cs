// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Features is used here but not held by this program.

namespace BRITEVEX.Shared.Features
{
}
