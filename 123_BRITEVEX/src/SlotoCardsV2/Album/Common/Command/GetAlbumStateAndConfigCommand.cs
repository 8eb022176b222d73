/*
 * Handles an event-bus request for one album's configuration and collection progress. It loads the
 * album by id, honoring the request's Force flag, then converts the state into an external
 * response. That response holds a config part, with each set's logo and background URLs and each
 * card's type string and star count, plus a per-set collected count. The conversion is chained
 * after the load with the request's cancellation token.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetAlbumStateAndConfigCommand : IEventBusRequestCommand< GetAlbumStateAndConfigRequest, AlbumStateAndConfigResponse >
    {
        private readonly ILoadAlbumCommand _albumLoader;
        private readonly IAlbumUrlResolver _urlResolver;
        private readonly CardTypeConverter _cardTypeConverter;

        public GetAlbumStateAndConfigCommand( ILoadAlbumCommand albumLoader, IAlbumUrlResolver urlResolver, CardTypeConverter cardTypeConverter )
        {
            _albumLoader = albumLoader;
            _urlResolver = urlResolver;
            _cardTypeConverter = cardTypeConverter;
        }

        public Task< AlbumStateAndConfigResponse > Execute( GetAlbumStateAndConfigRequest request, CancellationTokenSource cts )
        {
            // The token is taken from the source once and handed to Then along with the conversion
            // step.
            CancellationToken cancellationToken = cts.Token;

            return Observable.FromAsync( () => LoadAlbumConfig( request ) )
                .Then( ConvertToExternalData, cancellationToken );
        }

        private Task< AlbumState > LoadAlbumConfig( GetAlbumStateAndConfigRequest request )
        {
            // Only AlbumId and Force come from the request; the other arguments are fixed.
            return _albumLoader.Execute( request.AlbumId, -1, request.Force, false, false );
        }

        /// <summary>
        /// This dereferences state.Config, its Sets and state.Sets without null checks, so the
        /// loaded state must contain all of them.
        /// </summary>
        private Task< AlbumStateAndConfigResponse > ConvertToExternalData( AlbumState state )
        {
            AlbumConfigResponse config = new AlbumConfigResponse
            {
                AlbumId = state.Config.Id,
                Sets = state.Config.Sets
                            .Select( set => new AlbumSetConfig
                            {
                                SetId = set.Id,
                                LogoUrl = _urlResolver.GetAlbumSetTitleLogoUrl( set ),
                                BackgroundUrl = _urlResolver.GetAlbumSetBackground( set.BackgroundUrl ),
                                Cards = set.Cards.Select( card => new AlbumCardConfig
                                           {
                                               CardId = card.Id,
                                               Type = _cardTypeConverter.ConvertToString( card.Type ),
                                               Stars = card.Rareness
                                           } )
                                           .ToArray()
                            } )
                            .ToArray()
            };

            AlbumStateAndConfigResponse response = new AlbumStateAndConfigResponse
            {
                Config = config,
                Sets = state.Sets
                            .Select( set => new AlbumSetState
                            {
                                SetId = set.Id,
                                Collected = set.Cards.Count() - set.AvailableCount
                            } )
                            .ToArray()
            };

            // The conversion is synchronous, so its result is wrapped in a completed task to match
            // the task-returning step expected by Then.
            return Task.FromResult( response );
        }
    }
}
