// Stand-in written from the program's callers: namespace BRITEVEX.RemoteResourcesExtensions.Extensions is used here but not held by this program.

namespace BRITEVEX.RemoteResourcesExtensions.Extensions
{
}
