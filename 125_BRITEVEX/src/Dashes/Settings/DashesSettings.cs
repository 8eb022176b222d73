/*
 * Supplies the dashes common asset identifier from a constant.
 */
using BRITEVEX.Dashes.Common.Settings;

namespace BRITEVEX.Dashes.Settings
{
    public class DashesSettings : IDashesSettings
    {
        private const string CommonAssetId = "69";

        public string CommonAsset => CommonAssetId;
    }
}
