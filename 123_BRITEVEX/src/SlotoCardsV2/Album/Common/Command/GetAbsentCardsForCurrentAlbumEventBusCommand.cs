/*
 * Adapts the absent-cards command to the event-bus request interface. The unit argument is ignored
 * and only the cancellation source is forwarded.
 */
using EventBus.Events.Data;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.SlotoCardsV2.Contracts;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetAbsentCardsForCurrentAlbumEventBusCommand : IEventBusRequestCommand< UnitSerializable, GetAbsentCardsForCurrentAlbumResponseDto >
    {
        private readonly IGetAbsentCardsForCurrentAlbumCommand _getAbsentCardsForCurrentAlbumCommand;

        public GetAbsentCardsForCurrentAlbumEventBusCommand( IGetAbsentCardsForCurrentAlbumCommand getAbsentCardsForCurrentAlbumCommand )
        {
            _getAbsentCardsForCurrentAlbumCommand = getAbsentCardsForCurrentAlbumCommand;
        }

        public Task<GetAbsentCardsForCurrentAlbumResponseDto> Execute( UnitSerializable arg, CancellationTokenSource cancellationTokenSource )
        {
            // The inner task is returned unchanged, so a null result (no album) or an empty result
            // (cancelled) reaches the bus caller as is.
            return _getAbsentCardsForCurrentAlbumCommand.Execute( cancellationTokenSource: cancellationTokenSource );
        }
    }
}
