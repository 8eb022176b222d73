namespace BRITEVEX.RollingOffer.API
{
    /// <summary>How each card of the rolling offer popup is shown, from the options the player has open.</summary>
    public interface IRollingOfferViewConfigurator
    {
        RollingOfferOptionViewType[] GetViewConfig();

        int CardsQuantity { get; }
    }
}
