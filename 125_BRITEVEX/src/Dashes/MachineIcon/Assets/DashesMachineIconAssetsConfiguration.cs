/*
 * Asset configuration for the machine icon that names its asset tag and declares no asset keys or
 * image keys. Each read returns a new empty array.
 */
using BRITEVEX.Dashes.Common.Assets;

namespace BRITEVEX.Dashes.MachineIcon.Assets
{
    public class DashesMachineIconAssetsConfiguration : IDashesAssetsConfiguration
    {
        public DashesFeatureAsset Asset => DashesFeatureAsset.MachineIcon;
        public string AssetTag => "dashes_machine_icon";
        public string[] AssetKeys => new string[0];
        public string[] AssetImageKeys => new string[0];
    }
}
