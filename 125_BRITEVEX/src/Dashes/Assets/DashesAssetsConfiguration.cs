/*
 * Describes the arena asset set to the asset system under one tag, listing no asset keys and no
 * image keys.
 */
using BRITEVEX.Dashes.Common.Assets;

namespace BRITEVEX.Dashes.Assets
{
    public class DashesAssetsConfiguration : IDashesAssetsConfiguration
    {
        public DashesFeatureAsset Asset => DashesFeatureAsset.Arena;
        public string AssetTag => "dashes_arena";
        public string[] AssetKeys => new string[0];
        public string[] AssetImageKeys => new string[0];
    }
}
