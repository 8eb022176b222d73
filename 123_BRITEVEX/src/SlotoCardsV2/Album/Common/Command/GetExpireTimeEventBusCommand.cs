/*
 * Resolves the current album's expire time. It loads the current album, then asks the album-info
 * command for a summary by the album's config id. When there is no album, or anything throws, it
 * falls back to the current UTC time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.API.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetExpireTimeEventBusCommand : EventBusCommand< Unit >
    {
        private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;
        private readonly IGetAlbumInfoCommand _getAlbumInfoCommand;

        public GetExpireTimeEventBusCommand( ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            ILoadCurrentAlbumCommand loadCurrentAlbumCommand,
            IGetAlbumInfoCommand getAlbumInfoCommand) : base(
            responseWithTopic, busService )
        {
            _loadCurrentAlbumCommand = loadCurrentAlbumCommand;
            _getAlbumInfoCommand = getAlbumInfoCommand;
        }

        protected override async Task ProcessCommand( Unit param )
        {
            try
            {
                AlbumState currentAlbumState = await _loadCurrentAlbumCommand.Execute( false, false );

                if (currentAlbumState == null)
                {
                    Result = new GetExpireResult { Result = DateTime.UtcNow };
                    return;
                }
                
                // CancellationToken.None means GetAlbumInfoCommand never takes its cancellation
                // exits, which are its only null returns, so albumSummary is not null here. A null
                // Config throws and lands in the catch below.
                AlbumInfoSummary albumSummary = await _getAlbumInfoCommand.Execute(currentAlbumState.Config.Id, CancellationToken.None);
                Result = new GetExpireResult{ Result = albumSummary.ExpireTime };
            }
            catch (Exception)
            {
                // Every exception is swallowed and becomes the current time, so callers cannot
                // tell a failure from an album expiring now.
                Result = new GetExpireResult { Result =  DateTime.UtcNow};
            }
            
        }
    }
}
