// Stand-in written from the program's callers: namespace BRITEVEX.DynamicAssets.API.Tags is used here but not held by this program.

namespace BRITEVEX.DynamicAssets.API.Tags
{
}
