/*
 * Chooses how to present the clans sets that the interactor reports as completed. With none it
 * only logs; with exactly one it shows the single-set presenter and then the result presenter,
 * passing along the first presenter's result; with more it shows the accumulated presenter. The
 * sequence runs without being awaited from OnInitialize. A failure shows the error presenter, and
 * in every case the router then completes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Root.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletedResult.Presenter;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Presenter;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Router
{
    internal class ClansSetCompletedRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger( nameof( ClansSetCompletedRouter ) );

        private readonly IClansSetCompletedRouterInteractor _interactor;

        public ClansSetCompletedRouter( IClansSetCompletedRouterInteractor interactor )
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync( ( ) => ShowSetCompleted() )
                .Catch( ShowError, DisposeToken )
                .Then( x => Complete(), DisposeToken );

            return Task.FromResult( Unit.Nothing );
        }

        private async Task< Unit > ShowSetCompleted()
        {
            var completedSets = _interactor.GetClansCompletedSets();

            // Nothing to show, so the router completes right away through the Then in
            // OnInitialize.
            if ( completedSets.Length == 0 )
            {
                Log.Info( "No Clans completed sets." );
                return Unit.Nothing;
            }

            if ( completedSets.Length == 1 )
            {
                var completedSet = completedSets.First();

                var anotSetCompletedResult = await AddChild< ClansSetCompletedPresenter, ClansSetCompletedPresenter.Parameters >( new ClansSetCompletedPresenter.Parameters( completedSet ) )
                    .ObserveWithResult();

                // If the router completed while the single-set presenter was open, the result
                // screen is skipped.
                if ( Completed )
                {
                    return Unit.Nothing;
                }

                // The result presenter gets the completed set together with the single presenter's
                // result.
                await AddChild< SetCompletedResultPresenter, SetCompletedResultPresenter.Parameters >( new SetCompletedResultPresenter.Parameters( null, completedSet, anotSetCompletedResult ) )
                    .Observe();

                return Unit.Nothing;   
            }

            // Two or more sets go to the accumulated popup, which shows them all at once.
            await AddChild< ClansSetCompletedAccumulatedPresenter, ClansSetCompletedAccumulatedPresenter.Parameters >( new ClansSetCompletedAccumulatedPresenter.Parameters( completedSets ) )
                .Observe();

            return Unit.Nothing;
        }

        private async Task< Unit > ShowError( Exception e )
        {
            await AddChild< ErrorPresenter >()
                .Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// Nothing is held that needs releasing here.
        /// </summary>
        protected override void OnDispose()
        {

        }
    }
}
