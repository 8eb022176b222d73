/*
 * Reports the current album and the pending upcoming album over the event bus. It runs the
 * current-album load first, forcing it only when the context asks. It then reads storage to fill
 * the current id, the iteration and whether the iteration strategy is Limited. It also sets the id
 * of the first known album in the Upcoming state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Model;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetCurrentAndPendingAlbumsEventBusCommand : EventBusCommand< IGetAlbumInfoContext >
    {
        private static readonly Logger Log = LogManager.Default.GetLogger( "GetCurrentAndPendingAlbumsEventBusCommand" );

        private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;
        private readonly IAlbumsStorage _albumStorage;

        public GetCurrentAndPendingAlbumsEventBusCommand( ResponseWithTopic responseWithTopic, IEventBusService busService,
            ILoadCurrentAlbumCommand loadCurrentAlbumCommand,
            IAlbumsStorage albumStorage ) : base( responseWithTopic, busService )
        {
            _loadCurrentAlbumCommand = loadCurrentAlbumCommand;
            _albumStorage = albumStorage;
        }

        protected override async Task ProcessCommand( IGetAlbumInfoContext ctx )
        {
            var result = new CurrentAlbumInfo();

            try
            {
                // A null context, or a null ForceUpdate value, means no forced update.
                await _loadCurrentAlbumCommand.Execute( ctx?.ForceUpdate??false );

                // These values are read from storage rather than from the load's return value.
                if (_albumStorage.CurrentAlbum != null)
                {
                    result.CurrentAlbumId = _albumStorage.CurrentAlbum.Id;
                    result.CurrentIteration = _albumStorage.CurrentAlbum.Iteration;
                    result.IsLimited = _albumStorage.CurrentAlbum.IterationStrategy == IterationStrategyType.Limited;
                }

                // When several albums are Upcoming, the first one in KnownAlbums order becomes the
                // pending album.
                if (_albumStorage.KnownAlbums.Any( p => p.State == AlbumInfoState.Upcoming ))
                {
                    result.PendingAlbumId = _albumStorage.KnownAlbums.First( p => p.State == AlbumInfoState.Upcoming )
                                                         .Id;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged; fields set before the exception keep their values.
                Log.Error( "Failed to load album", ex );
            }

            // Result is assigned on every path, so the bus always gets a CurrentAlbumInfo,
            // possibly with default fields.
            Result = result;
        }
    }
}
