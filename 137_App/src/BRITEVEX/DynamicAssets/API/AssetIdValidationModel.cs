// The program's own check of asset pack ids (125 DynamicAssets and the features that ask for packs): an id is usable
// when it has text; a list is usable when it has ids and each is.
using System.Linq;

namespace BRITEVEX.DynamicAssets.API
{
    public static class AssetIdValidationModel
    {
        public static bool IsValid(string assetId) => !string.IsNullOrWhiteSpace(assetId);

        public static bool AreValid(string[] assetIds) => assetIds != null && assetIds.Length > 0 && assetIds.All(IsValid);
    }
}
