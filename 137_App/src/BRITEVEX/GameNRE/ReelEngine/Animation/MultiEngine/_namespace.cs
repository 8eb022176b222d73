// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.ReelEngine.Animation.MultiEngine is used here but not held by this program.

namespace BRITEVEX.GameNRE.ReelEngine.Animation.MultiEngine
{
}
