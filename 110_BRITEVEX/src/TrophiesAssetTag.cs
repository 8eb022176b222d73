/*
 * Holds the asset tag strings for trophies content and its receiving popup.
 */
namespace BRITEVEX
{
    namespace Trophies.Api
    {
        public static class TrophiesAssetTag
        {
            public const string AssetTag = "trophies";

            public const string ReceivingPopupAssetTag = "trophiesReceivingPopup";
        }
    }
}
