/*
 * Runs the challenge loading screen. It shows an overlay, starts five loading steps and waits for
 * all of them. If they all succeed it completes with true. If any fails, it either shows an error
 * presenter and completes with false once that child finishes, or completes with no value when
 * error popups are unavailable. DisposeToken is passed to every step so disposal cancels pending
 * work, and the overlay is hidden on dispose.
 */
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Coins.API;
using BRITEVEX.ShinyChallenge.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.API.Card;
using System.Threading.Tasks;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.ShinyChallenge.Loading.Presenter
{
    internal class ShinyChallengeLoadingPresenter : PresenterBase<bool>
    {
        private readonly IOverlay _overlay;
        private readonly IShinyChallengeLoadingInteractor _loadingInteractor;
        private readonly IExternalCardViewManager _externalCardViewManager;
        private readonly IShinyChallengeSkin _skin;

        public ShinyChallengeLoadingPresenter(IOverlay overlay, IShinyChallengeLoadingInteractor loadingInteractor, IExternalCardViewManager externalCardViewManager, IShinyChallengeSkin skin)
        {
            _overlay = overlay;
            _loadingInteractor = loadingInteractor;
            _externalCardViewManager = externalCardViewManager;
            _skin = skin;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            var loadStaticAssetsTask = Observable.FromAsync(() => _loadingInteractor.LoadStaticAssets(DisposeToken));
            var loadShinyState = Observable.FromAsync(() => _loadingInteractor.LoadShinyChallengeState(DisposeToken));
            var loadHeroInfo = Observable.FromAsync(() => _loadingInteractor.LoadHeroGameInfo(DisposeToken));
            var loadMilestoneProgress = Observable.FromAsync(LoadMilestonesUserState);
            var loadSlotoCards = Observable.FromAsync(InitSlotoCards);

            // A failure in any one step sends the whole load to ShowError, even if the others
            // succeed.
            Task.WhenAll(loadStaticAssetsTask, loadShinyState, loadHeroInfo, loadSlotoCards, loadMilestoneProgress)
                .Then(ResourceLoadFinished, DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);

            // Returns at once; the outcome arrives later through Complete, not through this task.
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private Task<Unit> InitSlotoCards()
        {
            var albumIds = new[] { _loadingInteractor.AlbumId };
            // A false result from card initialization is turned into an exception so it reaches
            // ShowError.
            return _externalCardViewManager.Initialize(albumIds)
                .Then(x => x ? Unit.Nothing : throw new System.Exception("The loading of SlotoCards failed"), DisposeToken);
        }

        private Task<Unit> LoadMilestonesUserState()
        {
            // Skins without a milestones header skip the milestone requests and finish this step
            // immediately.
            if (_skin.IsMilestonesHeaderSupported)
                return _loadingInteractor.LoadMilestonesStateAndAssets(DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// The per-step results carry no data, so only success matters.
        /// </summary>
        private void ResourceLoadFinished(Unit[] result)
        {
            Complete(true);
        }

        private void ShowError(System.Exception exception)
        {
            // The error popup's result is ignored; once it finishes the presenter completes with
            // false.
            if (_loadingInteractor.IsErrorPopupsAvailable())
            {
                AddChild<ErrorPresenter, System.Exception>(exception)
                    .Observe()
                    .Then(() => Complete(false), DisposeToken);
            }
            else
            {
                // With no popup available it completes without an explicit value.
                Complete();
            }
        }
    }
}
