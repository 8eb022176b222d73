/*
 * Album configuration payload, nested from album to sets to cards, with names, image URLs and
 * display flags at each level. AlbumStorageService passes it through unchanged from AlbumService.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class AlbumConfigDto
    {
        public int id;

        public string name;

        public SetConfigDto[] sets;

        public string imageUrl;

        public string titleLogoUrl;

        public bool craftingAvailable;
    }

    public class SetConfigDto
    {
        public string titleLogoUrl;

        public string backgroundUrl;

        public int id;

        public string imageUrl;

        public string name;

        public CardConfigDto[] cards;

        public int cardFrameColor;

        public bool branded;
    }

    public class CardConfigDto
    {
        public int id;

        /// <summary>
        /// Id of the set this card belongs to.
        /// </summary>
        public int setId;

        public string imageUrl;

        public bool isTradable;

        public string name;

        public bool isNew;

        public int rareness;
        
        public int count;

        public string didYouKnow;

        public string type;

        public string howToGet;
    }
}
