/*
 * Album card state returned by GetAlbumState: sets by id, each listing its cards with copy count
 * and new flag.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class AlbumStateDto
    {
        public int Id;

        public SetStateDto[] Sets;
    }

    public class SetStateDto
    {
        public int Id;

        public CardStateDto[] Cards;
    }

    public class CardStateDto
    {
        public int Id;

        public int Count;

        public bool IsNew;
    }
}
