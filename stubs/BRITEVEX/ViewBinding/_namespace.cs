// Stand-in written from the program's callers: namespace BRITEVEX.ViewBinding is used here but not held by this program.

namespace BRITEVEX.ViewBinding
{
}
