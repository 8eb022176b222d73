// Stand-in written from the program's callers: namespace BRITEVEX.ReelsEngine.Api is used here but not held by this program.

namespace BRITEVEX.ReelsEngine.Api
{
}
