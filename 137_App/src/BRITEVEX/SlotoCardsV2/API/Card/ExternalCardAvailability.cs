namespace BRITEVEX.SlotoCardsV2.API.Card
{
    /// <summary>
    /// How a card shown outside the album looks: as the player's album state has it (None), or fixed open, closed,
    /// locked and so on, as the caller asks.
    /// </summary>
    public enum ExternalCardAvailability
    {
        None,
        IgnoreClosed,
        AlwaysOpen,
        AlwaysClosed,
        Locked,
        LockableAndVisible,
        NotOwn,
        Owned,
        RestrictedPromo
    }
}
