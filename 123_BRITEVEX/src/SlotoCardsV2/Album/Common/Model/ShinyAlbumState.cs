/*
 * Pairs a shiny album's AlbumState with the id of its regular album and a ShinyCardsMap, and takes
 * its Id from the wrapped state.
 */
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class ShinyAlbumState
    {
        public int Id => State.Id;
        public AlbumState State { get; }
        public int RegularAlbumId { get; }
        public ShinyCardsMap CardsMap { get; }

        public ShinyAlbumState(AlbumState state, int regularAlbumId, ShinyCardsMap shinyCardsMap)
        {
            State = state;
            RegularAlbumId = regularAlbumId;
            CardsMap = shinyCardsMap;
        }
    }
}
