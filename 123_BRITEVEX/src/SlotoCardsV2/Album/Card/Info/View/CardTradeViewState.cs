/*
 * Trade states shown in card info, with shiny variants of the can-send and cannot-send states.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.View
{
    public enum CardTradeViewState
    {
        None,
        AskClan,
        CanNotSend,
        CanNotSendShiny,
        CanSend,
        CanSendShiny,
        RequestSent
    }
}
