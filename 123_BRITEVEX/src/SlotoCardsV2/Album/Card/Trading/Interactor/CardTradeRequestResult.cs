/*
 * Outcomes of a card trade request, including already sent and not in a clan.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal enum CardTradeRequestResult
    {
        Unknown,
        RequestAlreadySent,
        UserNotInClan,
        Success,
        Fail
    }
}
