// Stand-in written from the program's callers: namespace BRITEVEX.AssetsVariationQualityManager.API is used here but not held by this program.

namespace BRITEVEX.AssetsVariationQualityManager.API
{
}
