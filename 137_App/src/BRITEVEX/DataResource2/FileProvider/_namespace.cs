// Stand-in written from the program's callers: namespace BRITEVEX.DataResource2.FileProvider is used here but not held by this program.

namespace BRITEVEX.DataResource2.FileProvider
{
}
