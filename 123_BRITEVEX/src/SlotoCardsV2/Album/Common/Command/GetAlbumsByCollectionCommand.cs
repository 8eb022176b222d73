/*
 * Answers an event-bus command carrying a collection id by storing the album ids the mapping
 * returns for it in Result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetAlbumsByCollectionCommand : EventBusCommand< int >
    {
        private readonly IAlbumToCollectionMapping _mapping;

        public GetAlbumsByCollectionCommand( ResponseWithTopic responseWithTopic, IEventBusService busService, IAlbumToCollectionMapping mapping ) : base(
            responseWithTopic, busService )
        {
            _mapping = mapping;
        }

        /// <summary>
        /// Nothing is awaited here, so the method completes synchronously.
        /// </summary>
        protected override async Task ProcessCommand( int collectionId )
        {
            // The mapping's array is passed through as is, including an empty or null one.
            int[] albums = _mapping.GetAlbumIds( collectionId );
            Result = albums;
        }
    }
}
