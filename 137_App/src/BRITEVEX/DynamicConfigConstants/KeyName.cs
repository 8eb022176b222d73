namespace BRITEVEX.DynamicConfigConstants
{
    /// <summary>
    /// Keys of the dynamic config the game reads.
    /// </summary>
    public static class KeyName
    {
        /// <summary>How long a card gift is waited for (123's gift awaiter), as "mm:ss.fff".</summary>
        public const string CollectiblesGiftTimeoutKey = "collectibles_gift_timeout";

        /// <summary>The cards trigger types held back for accumulation (123's accumulation settings).</summary>
        public const string CollectiblesAccumulationTriggerTypesKey = "collectibles_accumulation_trigger_types";

        /// <summary>How long (ms) accumulated cards are held back.</summary>
        public const string CollectiblesAccumulationTriggerTimeKey = "collectibles_accumulation_trigger_time";

        /// <summary>The most cards an accumulated popup shows.</summary>
        public const string CollectiblesAccumulationCardsLimitKey = "collectibles_accumulation_cards_limit";
    }
}
