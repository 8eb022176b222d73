/*
 * Builds and runs the regular challenges arena view. On start it requests the remote assets,
 * creates the presenter with its view, loads the challenge storage (and, when the current
 * challenge supports progress, its rewards, custom assets and achievement), hands the result to
 * the presenter, adds the view to the holder and then listens for challenge updates. Rewards and
 * assets are kept in fields that TrySetDataToPresenter reads later. Collecting a reward runs the
 * collect command, reloads the data and then restores both subscriptions.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using Api.Achievement;
    using Api.Challenges.Model;
    using Bundles.API.Model;

    using Common.Command;
    using Common.Controller;

    using DynamicAssets.API;

    using Newtonsoft.Json;

    using Nito.AsyncEx;

    using Presenters.Presenter;

    using RemoteResourcesExtensions.Assets;

    using View.Arena;

    using Mono = Monosyne;
    using Command;
    using AutofacExtensions.Factories;

    using Service;

    using Monosyne;
    using SF.Common;
    using SF.Common.Semaphore;


    public class DashesRegularChallengeArenaViewController
        : DashesSubFeatureControllerBase
    {
        private readonly IDashesRegularChallengesArenaHolder _holder;
        private readonly IDashesRegularChallengesService _regularChallengesService;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;

        /// <summary>
        /// Created with one slot; every update-driven reload goes through it.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;

        /// <summary>
        /// These start as the Empty model and empty collections, so validity checks and the
        /// presenter never see null before the first load.
        /// </summary>
        private DashesRegularChallengeAchievementModel _achievement = DashesRegularChallengeAchievementModel.Empty;
        private BundleSkuUnitModel[] _rewards = new BundleSkuUnitModel[0];
        private Dictionary<string, Stream> _assets = new Dictionary<string, Stream>();

        private DashesRegularChallengeArenaViewPresenter _presenter;

        public DashesRegularChallengeArenaViewController(
            IDashesRegularChallengesArenaHolder holder,
            IDashesRegularChallengesService regularChallengesService,
            ICommandFactory commandFactory,
            IDynamicAssetsService dynamicAssetsService,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler)
        {
            _holder = holder;
            _regularChallengesService = regularChallengesService;
            _commandFactory = commandFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;

            _semaphore = new AsyncSemaphore(1);
        }

        /// <summary>
        /// Read from the service's storage on every access, so after a reload or collect it
        /// reflects the newest current challenge.
        /// </summary>
        private DashesRegularChallengeModel CurrentChallenge => _regularChallengesService.ChallengesStorage.CurrentChallenge;

        /// <summary>
        /// ReferenceEquals compares the reference directly and skips any overloaded equality
        /// operator on the container type.
        /// </summary>
        private bool IsViewReady => !ReferenceEquals(_presenter?.ViewContainer, null);

        protected override void OnStart()
        {
            // Each step depends on the one before: the presenter is only created once the assets
            // request reports success, and the challenge is only processed when PresenterCreated
            // finds a view container.
            Observable.FromAsync(GetAssets)
                .ThenIfTrue(CreateViewPresenter, null, StopToken)
                .ThenIf(PresenterCreated, ProcessCurrentChallenge, Unit.Nothing, StopToken)
                .Then(CompleteLoad, StopToken)
                .Then(TryShowView, StopToken)
                .Then(SubscribeOnUpdates, StopToken);
        }

        private Task<Unit> ProcessCurrentChallenge()
        {
            // When the storage is invalid or the challenge has no progress, the Empty achievement
            // goes to TrySetDataToPresenter instead of fetching rewards and progress.
            return Observable.FromAsync(GetChallenges)
                .ThenIf(IsProgressAndRewardsRequired, GetProgressAndRewardsForCurrentChallenge, DashesRegularChallengeAchievementModel.Empty, StopToken)
                .Then(TrySetDataToPresenter, StopToken);
        }

        private Task<DashesRegularChallengesStorage> GetChallenges()
        {
            return _regularChallengesService.GetStorage(StopToken);
        }

        private bool IsProgressAndRewardsRequired(DashesRegularChallengesStorage storage)
        {
            return storage.IsValid && ShouldHaveProgressAndRewards();
        }

        private bool ShouldHaveProgressAndRewards() => CurrentChallenge.SupportProgress;

        private Task<DashesRegularChallengeAchievementModel> GetProgressAndRewardsForCurrentChallenge()
        {
            // All three requests are started here, before any of them is awaited, so they run at
            // the same time.
            Task<Unit> rewards = Observable.FromAsync(GetBundlesForCurrentChallenge).Then(StoreRewards, StopToken);
            Task<DashesRegularChallengeAchievementModel> achievementsTask = GetAchievementForCurrentChallenge();
            Task<Unit> assetsTask = Observable.FromAsync(GetCustomAssets).Then(StoreAssets, StopToken);

            // The chain waits for rewards, then assets, and yields the achievement, so both fields
            // are filled before the presenter receives the data.
            return rewards
                .Then(_ => assetsTask, StopToken)
                .Then(_ => achievementsTask, StopToken);
        }

        private Task<BundleSkuUnitModel[]> GetBundlesForCurrentChallenge() =>
            _commandFactory
                .Get<DashesPrepareBundlesCommand>()
                .Execute(CurrentChallenge.BundleId, StopToken);

        private Task<Unit> StoreRewards(BundleSkuUnitModel[] rewards)
        {
            _rewards = rewards;
            return Task.FromResult(Unit.Nothing);
        }

        private Task<DashesRegularChallengeAchievementModel> GetAchievementForCurrentChallenge() =>
            _commandFactory
                .Get<DashesRegularChallengePrepareAchievementCommand>()
                .Execute(CurrentChallenge, StopToken);

        private Task<Dictionary<string, Stream>> GetCustomAssets() =>
            _dynamicAssetsService.GetAssetsWithCache<Stream>(
                CurrentChallenge.AssetKeys, new []{"arena_gift_box"},
                StopToken);

        private void StoreAssets(Dictionary<string, Stream> assets)
        {
            _assets = assets;
        }

        private bool IsDataValid(DashesRegularChallengeAchievementModel model)
        {
            bool isChallengeValid = _regularChallengesService.ChallengesStorage.IsValid;
            // For a challenge with progress, an Empty achievement or an empty reward array makes
            // the data invalid; for a challenge without progress, only the storage's IsValid
            // matters.
            bool isRewardsValid = !ShouldHaveProgressAndRewards() || (IsAchievementValid(model) && _rewards.Length > 0);
            return isChallengeValid && isRewardsValid;
        }

        private bool IsAchievementValid(DashesRegularChallengeAchievementModel model)
        {
            // This also stores the model in _achievement, but only when the current challenge
            // supports progress, because IsDataValid short-circuits before calling it otherwise.
            _achievement = model;
            return !ReferenceEquals(_achievement, DashesRegularChallengeAchievementModel.Empty);
        }

        private Task<bool> GetAssets()
        {
            return _assetsHandler.RequestAndWait("dashes_regular_challenges_arena_view", StopToken);
        }

        private Task<DashesRegularChallengeArenaViewPresenter> CreateViewPresenter()
        {
            return _presenterFactory
                .CreateWithViewAsync<DashesRegularChallengeArenaViewPresenter, DashesRegularChallengeArenaView>(StopToken);
        }

        private bool PresenterCreated(DashesRegularChallengeArenaViewPresenter presenter)
        {
            _presenter = presenter;

            return IsViewReady;
        }

        private Task<Unit> TrySetDataToPresenter(DashesRegularChallengeAchievementModel achievement)
        {
            if (IsViewReady && IsDataValid(achievement))
            {
                return _presenter.WithData(
                    _regularChallengesService.ChallengesStorage,
                    achievement,
                    _rewards,
                    _assets,
                    StopToken);
            }

            // Expired storage is the second case: the view shows its expired state instead of
            // challenge data. In any other case nothing reaches the presenter.
            if (IsViewReady && ReferenceEquals(_regularChallengesService.ChallengesStorage, DashesRegularChallengesStorage.Expired))
            {
                return _presenter
                    .WithExpiredData();
            }

            return Task.FromResult(Unit.Nothing);
        }

        private void TryShowView()
        {
            if (IsViewReady)
            {
                _holder.AddRegularDashesView(_presenter.ViewContainer);

                // Collect is only subscribed once the view is actually added to the holder.
                SubscribeOnCollect();
            }
        }

        private void SubscribeOnUpdates()
        {
            // Removing the handler first keeps it registered only once, even though both OnStart
            // and OnCollect call this.
            UnsubscribeFromUpdates();

            _regularChallengesService.ChallengesUpdated += OnChallengesUpdated;
        }

        private void UnsubscribeFromUpdates()
        {
            _regularChallengesService.ChallengesUpdated -= OnChallengesUpdated;
        }

        private void OnChallengesUpdated()
        {
            // Each update reloads the current challenge; the view is already in the holder, so
            // only its data changes.
            _semaphore.ExecuteConcurrently(ProcessCurrentChallenge, StopToken);
        }

        private void SubscribeOnCollect()
        {
            UnsubscribeFromCollect();

            _presenter.Collect += OnCollect;
        }

        private void UnsubscribeFromCollect()
        {
            _presenter.Collect -= OnCollect;
        }

        private void OnCollect()
        {
            // Both subscriptions are dropped while collecting, so a second Collect or an update
            // raised by the collect does not start overlapping work.
            UnsubscribeFromCollect();
            UnsubscribeFromUpdates();

            // After the collect command returns, the next current challenge is loaded into the
            // presenter before the handlers are attached again.
            Observable.FromAsync(CollectAndStartNext)
                .Then(_ => ProcessCurrentChallenge(), StopToken)
                .Then(SubscribeOnCollect, StopToken)
                .Then(SubscribeOnUpdates, StopToken);
        }

        private Task<DashesRegularChallengesStorage> CollectAndStartNext() =>
            _commandFactory
                .Get<DashesRegularChallengeCollectCommand>()
                .Execute(this, CurrentChallenge);

        protected override void OnStop()
        {
            UnsubscribeFromUpdates();

            // The holder and container are only touched when a view was created; Collect is only
            // subscribed in that case too.
            if (IsViewReady)
            {
                _holder.RemoveRegularDashesView();
                _presenter.ViewContainer.Dispose();

                UnsubscribeFromCollect();
            }
        }
    }
}
