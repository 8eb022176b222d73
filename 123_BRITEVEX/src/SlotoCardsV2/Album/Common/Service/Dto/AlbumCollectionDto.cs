/*
 * Album list payload of the gallery endpoint, turned into AlbumInfo objects by
 * AlbumCollectionBuilder.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class AlbumCollectionDto
    {
        public int id;

        public AlbumInfoDto[] albums;
    }

    public class AlbumInfoDto
    {
        public int id;

        public string state;

        public float millisecondsToClose;

        public int restartCount;
    }
}
