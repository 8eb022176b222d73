// Stand-in written from the program's callers: namespace BRITEVEX.SkuHandler.API.Extension is used here but not held by this program.

namespace BRITEVEX.SkuHandler.API.Extension
{
}
