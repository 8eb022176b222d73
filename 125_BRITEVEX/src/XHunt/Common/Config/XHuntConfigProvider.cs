/*
 * Builds the asset ids, tutorial type and loading timeout for the XHunt feature by putting fixed
 * prefixes in front of a hunt id or trigger key, so for a hunt id h1 GetAssetId gives xhunt_h1 and
 * GetTutorialType gives xhunt-h1.
 */
namespace BRITEVEX.XHunt.Common.Config
{
    public class XHuntConfigProvider : IXHuntConfigProvider
    {
        public string GetAssetId(string huntId)
        {
            return "xhunt_" + huntId;
        }

        public string GetMiscAssetId(string huntId)
        {
            return "xhunt_misc_" + huntId;
        }

        public string GetSkuIconsAssetId(string huntId)
        {
            return "xhunt_skuicons_" + huntId;
        }

        public string GetOfferAssetId()
        {
            return "xhunt_offer";
        }

        public string GetTriggersAssetId(string triggerKey)
        {
            return "xhunt_triggers_" + triggerKey; 
        }

        public string GetTriggersInnerCircleAssetId(string huntId)
        {
            return "xhunt_ic_triggers_" + huntId; 
        }

        public string GetTutorialType(string huntId)
        {
            return "xhunt-" + huntId;
        }

        /// <summary>
        /// Fixed at 60; no unit is stated here.
        /// </summary>
        public int AssetsLoadingTimeout { get; } = 60;
    }
}
