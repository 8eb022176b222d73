// Stand-in written from the program's callers: namespace BRITEVEX.AssetsVariationQualityManager.Models.Data is used here but not held by this program.

namespace BRITEVEX.AssetsVariationQualityManager.Models.Data
{
}
