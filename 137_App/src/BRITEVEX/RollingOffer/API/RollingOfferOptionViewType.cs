namespace BRITEVEX.RollingOffer.API
{
    /// <summary>A rolling offer card: one before the open option (Disabled), the open one (Ready), one after it (Locked).</summary>
    public enum RollingOfferOptionViewType
    {
        Disabled,
        Ready,
        Locked
    }
}
