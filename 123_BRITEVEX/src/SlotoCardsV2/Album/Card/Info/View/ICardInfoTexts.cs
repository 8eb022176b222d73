/*
 * Text strings for the card info view: a how-to-get information text, its title and several
 * cannot-send messages.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.View
{
    public interface ICardInfoTexts
    { 
        string TxtInformationHowToGetGetStarAseText { get; }

        string TxtTitleHowToGetItText { get; }

        string TxtCanNotSendDuplicateText { get; }

        string TxtCanNotSendTradAnText { get; }

        string TxtCanNotSendTradText { get; }

        string TxtCanNotSendSentText { get; }

        string TxtCanNotSendSentAnText { get; }
    }
}
