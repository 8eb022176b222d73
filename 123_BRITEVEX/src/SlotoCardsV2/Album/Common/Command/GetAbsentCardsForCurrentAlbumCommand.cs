/*
 * Returns the current album's sets that still lack tradable cards, with the ids of those missing
 * cards. It loads the current album through the injected loader and builds the response from the
 * loaded state. If cancellation was requested it returns an empty response, and if there is no
 * album it logs an error and returns null, so callers can tell the two apart. A set counts as
 * incomplete when it has a tradable card whose count is zero. Each such set becomes a DTO listing
 * those card ids, and the result is sorted by set id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Contracts;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class GetAbsentCardsForCurrentAlbumCommand : IGetAbsentCardsForCurrentAlbumCommand
    {
        private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger( "GetAbsentCardsForCurrentAlbumCommand" );

        public GetAbsentCardsForCurrentAlbumCommand( ILoadCurrentAlbumCommand loadCurrentAlbumCommand )
        {
            _loadCurrentAlbumCommand = loadCurrentAlbumCommand;
        }

        public async Task<GetAbsentCardsForCurrentAlbumResponseDto> Execute( CancellationTokenSource cancellationTokenSource )
        {
            AlbumState model = await _loadCurrentAlbumCommand.Execute( false, true );

            // Cancellation is checked only after the load has finished, so the load itself always
            // runs to completion.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                return GetEmptyResponse();
            }

            if (model == null)
            {
                Log.Error( "Can not GetAbsentCardsForCurrentAlbum. Initial album model is null" );
                return null;
            }

            GetAbsentCardsForCurrentAlbumResponseDto response = new GetAbsentCardsForCurrentAlbumResponseDto
            {
                AlbumName = model.Config?.Name ?? string.Empty,
                AlbumId = model.Id
            };

            // A null Sets collection leaves sets null, which takes the same branch as an empty
            // filter result.
            SetState[] sets = model.Sets?.Where( SetIsNotFullyCollected )?.ToArray();

            if (sets.IsNullOrEmpty())
            {
                Log.Info( $"No sets that is not completed for albumId:{model.Id}" );
                // An empty array is returned rather than null, so callers can enumerate
                // NotFullSets without a null check.
                response.NotFullSets = new AbsentCardsSetDto[ 0 ];
                return response;
            }

            var notFullSets = new LinkedList< AbsentCardsSetDto >();

            foreach (SetState state in sets)
            {
                // This must use the same predicate as SetIsNotFullyCollected. For example, cards A
                // (tradable, count 0), B (tradable, count 2) and C (not tradable, count 0) give
                // AbsentCardIds [A].
                int[] absentCards = state
                    .Cards.Where( card => card.Config.IsTradable && card.Count == 0 )
                    .Select( card => card.Id )
                    .ToArray();
                notFullSets.AddLast( new AbsentCardsSetDto
                {
                    SetId = state.Id,
                    SetName = state.Config.Name,
                    AbsentCardIds = absentCards
                } );
            }

            // Sorting is ascending by SetId regardless of the order the album state lists its
            // sets.
            response.NotFullSets = notFullSets
                .OrderBy( set => set.SetId )
                .ToArray();

            return response;
        }

        /// <summary>
        /// AlbumId is left at its default here, and no album name is set.
        /// </summary>
        private GetAbsentCardsForCurrentAlbumResponseDto GetEmptyResponse()
        {
            return new GetAbsentCardsForCurrentAlbumResponseDto
            {
                AlbumName = string.Empty,
                NotFullSets = new AbsentCardsSetDto[0]
            };
        }

        private bool SetIsNotFullyCollected( SetState set )
        {
            return set.Cards.Any( card => card.Config.IsTradable && card.Count == 0 );
        }
    }
}
