/*
 * Loads everything the succeed popup needs behind an overlay and completes with true only if every
 * step succeeded. Static assets, then the current challenge's milestone icons, then the succeed
 * view are loaded in that order. Each step passes its bool on, and a step returns false without
 * doing work once an earlier one failed. An exception at any step hides the overlay and completes
 * with false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.FunnelService.Contracts;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.Viper;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Presenter
{
    public class LevelRushRallyChallengeSucceedLoadingPresenter : PresenterBase<bool>
    {
        private readonly IOverlay _overlay;
        private readonly ILevelRushRallyChallengeSucceedLoadingInteractor _interactor;
        private readonly ITrackFunnelService _trackFunnelService;
        private readonly ILevelRushRallyChallengeSucceedViewProvider _challengeSucceedViewProvider;
        private readonly LevelRushRallyChallengeState _challenge;
        private IFunnel _funnel;

        public LevelRushRallyChallengeSucceedLoadingPresenter(
            IOverlay overlay,
            ILevelRushRallyChallengeSucceedLoadingInteractor interactor,
            ILevelRushRallyChallengeSucceedViewProvider challengeSucceedViewProvider,
            ITrackFunnelService trackFunnelService,
            ILevelRushRallyChallengeStorage challengeStorage)
        {
            // The challenge whose milestone icons are loaded: the current one.
            _challenge = challengeStorage.CurrentChallenge.Value;
            _overlay = overlay;
            _interactor = interactor;
            _challengeSucceedViewProvider = challengeSucceedViewProvider;
            _trackFunnelService = trackFunnelService;
        }

        protected override Task OnInitialize()
        {
            // The funnel is started here and completed in OnDispose, which assumes that
            // initialization ran first.
            _funnel = _trackFunnelService.StartFunnel(nameof(LevelRushRallyChallengeSucceedLoadingPresenter));
            _overlay.ShowOverlay();
            // Example: static assets load but dynamic ones fail. LoadDynamicAssets returns false,
            // LoadViews skips resolving, and Complete receives false.
            Observable.FromAsync(() => _interactor.LoadStaticAssets(DisposeToken))
                      .Then(LoadDynamicAssets, DisposeToken)
                      .Then(LoadViews, DisposeToken)
                      .Then(Complete, DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
            _funnel.Complete();
        }
        
        private async Task<bool> LoadDynamicAssets(bool loaded)
        {
            if (!loaded) return false;

            return await _interactor.LoadDynamicAssets(_challenge.ChallengeConfigId, DisposeToken);
        }

        private async Task<bool> LoadViews(bool loaded)
        {
            if (!loaded) return false;

            var view = await _challengeSucceedViewProvider.ResolveViewAsync(null, DisposeToken, null);
            // A null view counts as a failed load.
            return view != null;
        }
        
        private void OnException(Exception ex)
        {
            // Hidden before completing, so the error path does not leave the overlay showing.
            _overlay.HideOverlay();
            Complete(false);
        }
    }
}
