// Stand-in written from the program's callers: namespace BRITEVEX.Audio.Lib.Enums is used here but not held by this program.

namespace BRITEVEX.Audio.Lib.Enums
{
}
