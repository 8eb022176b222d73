/*
 * Walks through the stored regular completed sets one at a time, showing each set's popup and then
 * its result screen as child presenters. Initialization starts this sequence without waiting for
 * it. An exception shows the error presenter, and the router completes after either path.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletedResult.Presenter;
using BRITEVEX.Viper;
using XLog;
using Autofac;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.Presenter;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router
{
    [UsedImplicitly]
    internal class RegularSetCompletedRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RegularSetCompletedRouter));
        private readonly IRegularSetCompletedRouterInteractor _interactor;

        public RegularSetCompletedRouter(IRegularSetCompletedRouterInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(ShowSetCompleted)
                      .Catch(ShowError, DisposeToken)
                      .Then(x => Complete(), DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> ShowSetCompleted()
        {
            var regularCompletedSets = _interactor.GetRegularCompletedSets();

            // With nothing stored, the router completes at once without showing any children.
            if (regularCompletedSets.Length == 0)
            {
                Log.Info("No Regular completed sets.");
                return Unit.Nothing;
            }

            foreach (var completedSet in regularCompletedSets)
            {
                // The reward is looked up by set and album before the popup opens. It is then
                // passed to the result screen along with the popup's result.
                var setReward = _interactor.GetSetReward(completedSet.SetId, completedSet.AlbumId);

                var result = await AddChild<SetCompletionPopupPresenter, SetCompletionInfo>(completedSet).ObserveWithResult();

                // If the router has already completed while the popup was open, it skips this
                // set's result screen and all remaining sets.
                if (Completed)
                {
                    return Unit.Nothing;
                }

                var parameters = new SetCompletedResultPresenter.Parameters(setReward, completedSet, result);
                
                // Each result screen is awaited before moving on, so the sets are shown strictly
                // in stored order.
                await AddChild<SetCompletedResultPresenter, SetCompletedResultPresenter.Parameters>(parameters).Observe();
            }

            return Unit.Nothing;
        }
        
        /// <summary>
        /// The exception is not inspected. Any failure shows the generic error presenter and waits
        /// for it to finish.
        /// </summary>
        private async Task<Unit> ShowError(Exception e)
        {
            await AddChild<ErrorPresenter>().Observe();
            return Unit.Nothing;
        }
    }
}
