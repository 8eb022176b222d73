/*
 * Routes received cards into the ace challenge flow. If the ace machine feature is off, it
 * completes at once. Otherwise it shows an overlay while the interactor loads the challenge. It
 * then hides the overlay and resolves the album from the affected cards. It shows
 * AceChallengePresenter only when there are new ace cards, and opens the ace machine when either
 * the parameters or that child ask for it. Errors hide the overlay and complete. Disposal clears
 * the stored challenge assets.
 */
using System.Linq;
using Autofac;
using BRITEVEX.SlotoCardsV2.AceChallenge.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallenge.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper;
using BRITEVEX.SlotoCardsV2.AceMachine.Command;
using BRITEVEX.Viper;
using SF.Common;
using System;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Presenter
{
    public class AceRouterPresenter : PresenterBase
    {
        public class Parameters
        {
            public Parameters(CardsReceivedEventArgs eventArgs, bool showAceMachine)
            {
                EventArgs = eventArgs;
                ShowAceMachine = showAceMachine;
            }

            public CardsReceivedEventArgs EventArgs { get; }
            
            public bool ShowAceMachine { get; }
        }

        private readonly IViewContext _viewContext;
        private readonly IShowAceMachineCommand _showAceMachineCommand;
        private readonly IAceProgressInteractor _interactor;
        private readonly IAceChallengeAssetsStorageMutable _assetsStorage;
        private readonly IAffectedCardsLoader _affectedCardsLoader;
        private readonly IFeatureProvider _featureProvider;
        private readonly IOverlay _overlay;
        private readonly Parameters _parameters;

        /// <summary>
        /// Set in ShowAceChallenge and read later by ShowAceMiniGame, so the album id is known
        /// before the machine opens.
        /// </summary>
        private int _currentAlbumId;

        public AceRouterPresenter(
            IViewContext viewContext,
            IShowAceMachineCommand showAceMachineCommand,
            IAceProgressInteractor interactor,
            IAceChallengeAssetsStorageMutable assetsStorage,
            IAffectedCardsLoader affectedCardsLoader,
            IFeatureProvider featureProvider,
            IOverlay overlay,
            Parameters parameters)
        {
            _viewContext = viewContext;
            _showAceMachineCommand = showAceMachineCommand;
            _interactor = interactor;
            _assetsStorage = assetsStorage;
            _affectedCardsLoader = affectedCardsLoader;
            _featureProvider = featureProvider;
            _overlay = overlay;
            _parameters = parameters;
        }

        protected override System.Threading.Tasks.Task OnInitialize()
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.AceMachince))
            {
                Complete();
                return System.Threading.Tasks.Task.CompletedTask;
            }
            // The overlay covers the loading step only; RunAceChallengeFlow hides it before any
            // screen is shown.
            _overlay.ShowOverlay();
            // After loading, the flow runs and the presenter completes; any failure goes to
            // OnException with Unit.Nothing as the fallback result.
            Observable.FromAsync(() => _interactor.LoadAceChallenge(_parameters.EventArgs))
                .Then(x => RunAceChallengeFlow(), DisposeToken)
                .Then(x => Complete(), DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // The challenge assets are dropped when the router ends; the overlay is hidden again
            // in case loading never reached the flow.
            _assetsStorage.Clear();
            _overlay.HideOverlay();
        }

        private async System.Threading.Tasks.Task<Monosyne.Unit> RunAceChallengeFlow()
        {
            _overlay.HideOverlay();
            var aceChallengeShowResult = AceChallengeShowResult.None;

            // Requesting the machine up front forces OpenAceGame regardless of what the challenge
            // screen returns.
            if (_parameters.ShowAceMachine)
            {
                aceChallengeShowResult = AceChallengeShowResult.OpenAceGame;
            }
            
            await ShowAceChallenge(_parameters.EventArgs, aceChallengeShowResult)
                .Then(ShowAceMiniGame, DisposeToken);

            return Unit.Nothing;
        }

        private async System.Threading.Tasks.Task<AceChallengeShowResult> ShowAceChallenge(
            CardsReceivedEventArgs eventArgs,
            AceChallengeShowResult aceChallengeShowResult)
        {
            // The affected cards are materialized once and reused, both for finding the album and
            // for the new-ace-card check.
            var cardsResultCache = (await _affectedCardsLoader.GetAffectedCards(eventArgs)).ToArray();
            _currentAlbumId = AlbumTools.GetAlbumId(eventArgs, cardsResultCache);
            
            // The router may have been disposed during the await, so work stops with None.
            if (Completed)
            {
                return AceChallengeShowResult.None;
            }

            var hasNewAceCards = await _interactor.CheckIfHasNewAceCards(_currentAlbumId, cardsResultCache, DisposeToken);

            if (Completed)
            {
                return AceChallengeShowResult.None;
            }

            var result = AceChallengeShowResult.None;

            if (hasNewAceCards)
            {
                // Passing the album id makes the child use it instead of the first affected album.
                // The event args are registered in the child's container for its constructor.
                var parameters = new AceChallengePresenter.Parameters(_currentAlbumId);
                result = await AddChild<AceChallengePresenter, AceChallengePresenter.Parameters>(
                    parameters,
                    builder =>
                    {
                        builder.RegisterInstance<CardsReceivedEventArgs>(eventArgs);
                    }).ObserveWithResult();
            }

            // Example: ShowAceMachine is true and there are no new ace cards; no child is shown,
            // yet OpenAceGame is returned and the machine opens.
            if (aceChallengeShowResult == AceChallengeShowResult.OpenAceGame ||
                result == AceChallengeShowResult.OpenAceGame)
            {
                return AceChallengeShowResult.OpenAceGame;
            }
            
            return result;
        }

        private async System.Threading.Tasks.Task<Monosyne.Unit> ShowAceMiniGame(AceChallengeShowResult result)
        {
            // Any result other than OpenAceGame (None or Closed) ends the flow without opening the
            // machine.
            if (result == AceChallengeShowResult.OpenAceGame)
            {
                await _showAceMachineCommand.Execute(_viewContext, _currentAlbumId, DisposeToken);
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Hides the overlay, since the failure may have come before RunAceChallengeFlow hid it,
        /// and ends the router.
        /// </summary>
        private void OnException(Exception exception)
        {
            _overlay.HideOverlay();
            Complete();
        }
    }
}
