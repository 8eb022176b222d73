/*
 * Sends analytics events for the Astrology store by overriding every virtual member of
 * EvroTecStoreAnalytics, so the base class supplies only its constructor. Each purchase call turns
 * a TransactionSourceType into a readable label, formats the cost, and passes what the matching ES
 * method returns to SlotomaniaAnalytics.LogEvent. Before labelling a failed purchase caused by
 * insufficient funds, it swaps the two Gems activation source types for their insufficient-funds
 * counterparts.
 */
namespace BRITEVEX.InGameStore.Analytics
{ 
    using Monosyne.Ext;
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    /// <summary>
    /// Reuses EvroTec failure remapping shape but with Astrology source types and events.
    /// </summary>
    public class AstrologyStarPointsStoreAnalytics : EvroTecStoreAnalytics
    {
        /// <summary>
        /// The class keeps its own reference to the same analytics object because the base class
        /// holds its copy in a private field.
        /// </summary>
        private readonly SlotomaniaAnalytics _analytics;

        public AstrologyStarPointsStoreAnalytics(SlotomaniaAnalytics analytics) : base(analytics)
        {
            _analytics = analytics;
        }

        public override void LogStoreOpened()
        {
            _analytics.LogEvent(ES.Event("ASTROLOGY_STORE_OPENED"));
        }

        public override void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            // The "0.##" format drops trailing zeros and keeps at most two decimals, using the
            // current culture's separator: 10.0 gives "10", 12.5 gives "12.5" and 3.14159 gives
            // "3.14".
            _analytics.LogEvent(ES.AstrologyStorePurchaseStartedEvent(
                TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public override void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(ES.AstrologyStorePurchaseSuccessEvent(
                TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public override void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult)
        {
            // The value stays as the given source type unless funds were insufficient and the
            // source is one of the two Gems activations; any other result or source is logged
            // unchanged.
            var sourceTypeParam = sourceType;
            if (paymentResult == SecondCurrencySpendingResultType.InsufficientFunds)
            {
                switch (sourceType)
                {
                    case TransactionSourceType.AstrologyStoreAirEventActivationForGems:
                        // The switch below has no case for this replacement value, so its label is
                        // the enum name.
                        sourceTypeParam = TransactionSourceType.AstrologyStoreAirEventUpgradeForGemsInsufficientFunds;
                        break;
                    case TransactionSourceType.AstrologyStoreGameManiaActivationForGems:
                        sourceTypeParam = TransactionSourceType.AstrologyStoreGameManiaUpgradeForGemsInsufficientFunds;
                        break;
                }
            }

            _analytics.LogEvent(ES.AstrologyStorePurchaseFailedEvent(
                TransactionSourceTypeToString(sourceTypeParam), paymentResult.ToString()));
        }

        /// <summary>
        /// This replaces the base labels entirely, so an EvroTec source type passed here falls to
        /// the default and is logged by its enum name.
        /// </summary>
        protected override string TransactionSourceTypeToString(TransactionSourceType sourceType)
        {
            switch (sourceType)
            {
                case TransactionSourceType.AstrologyStoreGameManiaActivationForGems:
                    return "One Week of Game Mania free spins activation for Gems";
                case TransactionSourceType.AstrologyStoreAirEventActivationForGems:
                    return "One Week of Air Event for Gems";
                case TransactionSourceType.AstrologyStoreAirEventActivationForStarCoins:
                    return "Air Event Activation for Star Coins";
                case TransactionSourceType.AstrologyStoreGameManiaActivationForStarCoins:
                    return "Game Mania activation for Star Coins";
                case TransactionSourceType.AstrologyStoreAirEventUpgradeForStarCoins:
                    return "Air Event upgrade for Star Coins";
                case TransactionSourceType.AstrologyStoreGameManiaUpgradeForStarCoins:
                    return "Game Mania upgrade for Star Coins";
                default:
                    return sourceType.ToString();
            }
        }
    }
}
