/*
 * Holds a card's name plus its how-to-get and did-you-know texts.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class ExtendedCardInfoDto
    {
        public string cardName;
        public string howToGet;
        public string didYouKnow;
    }
}
