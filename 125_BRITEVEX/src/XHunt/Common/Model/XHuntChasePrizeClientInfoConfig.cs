/*
 * Holds one image asset name for a prize's client-side display, set once at construction.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChasePrizeClientInfoConfig
    {
        public XHuntChasePrizeClientInfoConfig(string overrideImageAssetName)
        {
            OverrideImageAssetName = overrideImageAssetName;
        }

        public string OverrideImageAssetName { get; }
    }
}
