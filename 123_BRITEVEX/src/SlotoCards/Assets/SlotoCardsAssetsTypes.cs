/*
 * Holds string keys for asset types as const fields, so they can be used in switch cases; the
 * values are camel case.
 */
namespace BRITEVEX.SlotoCards.Assets
{
    public static class SlotoCardsAssetsTypes
    {
        public const string RulesPages = "rulesPages";
        public const string GallerySweepstakes = "gallerySweepstakes";
        public const string HistoryTriggersAssets = "historyTriggersAssets";
        public const string ReceivePopupTriggersAssets = "receivePopupTriggersAssets";
    }
}
