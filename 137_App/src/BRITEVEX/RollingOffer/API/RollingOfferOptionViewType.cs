namespace BRITEVEX.RollingOffer.API
{
    /// <summary>A rolling offer card: one before the open option (Disabled), the open one (Ready), one after it (Locked).</summary>
    public enum RollingOfferOptionViewType
    {
        Disabled,
        Ready,
        Locked,
        /// <summary>As the feature offer's rolling popup names them: a card bought before (collected), the card to buy now
        /// (its buy button up).</summary>
        Collected = Disabled,
        UpDisabled = Ready,
        Claimed = 3,
        DisDisabled,
        Future
    }
}
