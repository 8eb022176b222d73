/*
 * Trade availability: available, not in a clan, on cooldown, or none.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal enum TradeAvailability
    {
        Available,
        NotInClan,
        Cooldown,
        None
    }
}
