/*
 * Field-only shapes for the server's shiny mapping response, with cards and sets nested under each
 * album.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Service.Dto
{
    internal class ShinyInfoDto
    {
        public ShinyAlbumInfoDto[] Albums;
    }

    internal class ShinyAlbumInfoDto
    {
        public int RegularAlbumId;
        public int ShinyAlbumId;
        public ShinyCardInfoDto[] Cards;
        public ShinySetInfoDto[] Sets;
    }

    internal class ShinyCardInfoDto
    {
        public int RegularCardId;
        public int ShinyCardId;
        /// <summary>
        /// Compared to ACTIVE when building the model, while the set State is compared to LOCKED.
        /// </summary>
        public string LinkState;
    }

    internal class ShinySetInfoDto
    {
        public int RegularSetId;
        public int ShinySetId;
        public int ChapterId;
        public string State;
    }
}
