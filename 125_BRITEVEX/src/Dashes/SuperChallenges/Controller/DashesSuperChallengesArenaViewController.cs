/*
 * Builds the super-challenge arena panel and keeps it in step with challenge changes. OnStart
 * waits for the remote asset group and creates the presenter and view. It then loads feature info,
 * the current challenge and, for a finished challenge, its bundle rewards and custom assets,
 * pushes them into the presenter and adds the view to the holder. The loaded challenge, rewards
 * and assets live in fields that later refreshes overwrite, and update events and the collect flow
 * rerun the same ProcessSuperChallenge chain. OnStop unhooks the events and removes and disposes
 * the view.
 */
using XLog;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Command;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.Dashes.SuperChallenges.Settings;
using BRITEVEX.Dashes.SuperChallenges.View;
using BRITEVEX.TimeChallenges.API.Model;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Nito.AsyncEx;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using SF.Common;
using SF.Common.Semaphore;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Dashes.SuperChallenges.Contracts;
using BRITEVEX.Dashes.SuperChallenges.View.Collect;

namespace BRITEVEX.Dashes.SuperChallenges.Controller
{
    public class DashesSuperChallengesArenaViewController : DashesSubFeatureControllerBase
    {
        /// <summary>
        /// Single-slot semaphore that queues reloads triggered by update events, so two
        /// ProcessSuperChallenge runs do not write the challenge, reward and asset fields at the
        /// same time.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;
        
        private readonly IDashesSuperChallengesArenaHolder _holder;
        private readonly IDashesSuperChallengesService _superChallengesService;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly DashesSuperChallengesSettings _settings;

        private DashesSuperChallengeArenaViewPresenter _presenter;
        /// <summary>
        /// True while handlers sit on the service and on the current model; ShouldHaveRewards reads
        /// it to move the model handler when a reload brings a different model instance.
        /// </summary>
        private bool _subscribedOnUpdates;
        
        /// <summary>
        /// Starts as the Empty sentinel so comparisons against Empty work before any load; rewards
        /// and assets start empty so the presenter can be fed even when nothing was fetched.
        /// </summary>
        private DashesSuperChallengeModel _superChallenge = DashesSuperChallengeModel.Empty;
        private BundleSkuUnitModel[] _rewards = new BundleSkuUnitModel[0];
        private Dictionary<string, Stream> _assets = new Dictionary<string, Stream>();

        public DashesSuperChallengesArenaViewController(IDashesSuperChallengesArenaHolder holder,
            IDashesSuperChallengesService superChallengesService, ICommandFactory commandFactory,
            IDynamicAssetsService dynamicAssetsService, IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler, DashesSuperChallengesSettings settings)
            
        {
            _holder = holder;
            _superChallengesService = superChallengesService;
            _commandFactory = commandFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _settings = settings;
            
            _semaphore = new AsyncSemaphore(1);
        }

        /// <summary>
        /// The view counts as ready only when a presenter exists and its view container was built;
        /// a null presenter also yields false.
        /// </summary>
        private bool IsViewReady => _presenter?.ViewContainer != null;
        
        protected override void OnStart()
        {
            // When the asset request returns false, no presenter is built and null flows on.
            // PresenterCreated then reports not ready, so challenge processing is skipped while
            // CompleteLoad still runs and TryShowView does nothing.
            Observable.FromAsync(GetAssets)
                .ThenIfTrue(CreateViewPresenter, null, StopToken)
                .ThenIf(PresenterCreated, ProcessSuperChallenge, Unit.Nothing, StopToken)
                .Then(CompleteLoad, StopToken)
                .Then(TryShowView, StopToken);
        }

        private Task<bool> GetAssets()
        {
            return _assetsHandler.RequestAndWait("dashes_super_challenges_arena_view", StopToken);
        }
        
        private Task<DashesSuperChallengeArenaViewPresenter> CreateViewPresenter()
        {
            return _presenterFactory.CreateWithViewAsync<DashesSuperChallengeArenaViewPresenter, DashesSuperChallengeArenaView>(StopToken);
        }

        /// <summary>
        /// Stores the presenter before checking it, because every later step reads the field rather
        /// than the chain value.
        /// </summary>
        private bool PresenterCreated(DashesSuperChallengeArenaViewPresenter presenter)
        {
            _presenter = presenter;
            return IsViewReady;
        }

        private Task<Unit> ProcessSuperChallenge()
        {
            // With the feature switched off the view still gets data, but with empty feature info
            // and whatever challenge, rewards and assets the fields hold, and no service call is
            // made.
            if (!_settings.IsFeatureEnabled)
            {
                return _presenter.WithData(DashesSuperChallengesFeatureInfoModel.Empty, _superChallenge,
                    _rewards, _assets, StopToken);
            }
            
            // Invalid feature info skips the challenge request and carries the Empty model on.
            // ShouldHaveRewards then stores that model, and rewards are fetched only for a
            // completed or collected challenge.
            return Observable.FromAsync(GetSuperChallengeFeatureInfo)
                .ThenIf(IsSuperChallengeFeatureValid, GetSuperChallengeInfo, DashesSuperChallengeModel.Empty, StopToken)
                .ThenIf(ShouldHaveRewards, GetRewardsForChallenge, Unit.Nothing, StopToken)
                .Then(TrySetDataToPresenter, StopToken);
        }

        private Task<DashesSuperChallengesFeatureInfoModel> GetSuperChallengeFeatureInfo()
        {
            return _superChallengesService.GetFeatureInfo(StopToken);
        }

        private bool IsSuperChallengeFeatureValid(DashesSuperChallengesFeatureInfoModel superChallengeFeatureInfo)
        {
            return superChallengeFeatureInfo.IsValid;
        }
        
        private Task<DashesSuperChallengeModel> GetSuperChallengeInfo()
        {
            return _commandFactory.Get<DashesSuperChallengeGetInfoCommand>()
                .Execute(StopToken);
        }

        /// <summary>
        /// Besides answering the question, this stores the model in _superChallenge, which every
        /// later step reads; for example a model with status Completed returns true, while Active
        /// returns false.
        /// </summary>
        private bool ShouldHaveRewards(DashesSuperChallengeModel superChallengeModel)
        {
            // When handlers are already attached and a reload produced a different model, the
            // progress handler moves from the old model to the new one, so updates keep arriving
            // from the current instance.
            if (_subscribedOnUpdates && superChallengeModel != _superChallenge)
            {
                _superChallenge.ProgressUpdated -= OnProgressUpdated;
                superChallengeModel.ProgressUpdated += OnProgressUpdated;
            }
            _superChallenge = superChallengeModel;
            return _superChallenge.Status == TimeChallengeStatus.Completed
                   || _superChallenge.Status == TimeChallengeStatus.Collected;
        }
        
        private Task<Unit> GetRewardsForChallenge()
        {
            // Both requests are created before either is awaited, so assets load while rewards
            // load; the returned task finishes once rewards and then assets have been stored.
            var rewardsTask = Observable.FromAsync(GetBundlesForCurrentChallenge)
                .Then(StoreRewards, StopToken);

            var assetsTask = Observable.FromAsync(GetCustomAssets)
                .Then(StoreAssets, StopToken);

            // custom asset loading nothing to do with rewards, unless rewards error, we can try to load assets on the background
            return rewardsTask.Then(_ => assetsTask, StopToken);
        }

        private Task<BundleSkuUnitModel[]> GetBundlesForCurrentChallenge()
        {
            return _commandFactory.Get<DashesPrepareBundlesCommand>()
                .Execute(_superChallenge.BundleId, StopToken);
        }
        
        private Task<Unit> StoreRewards(BundleSkuUnitModel[] rewards)
        {
            _rewards = rewards;
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Dictionary<string, Stream>> GetCustomAssets()
        {
            // Requests the challenge's asset keys together with one fixed key through the cached
            // dynamic assets service; the result maps each name to its stream for the presenter.
            return _dynamicAssetsService.GetAssetsWithCache<Stream>(_superChallenge.AssetKeys, new []
            {
                "arena_gift_box",
            }, StopToken, false);
        }
        
        private Task<Unit> StoreAssets(Dictionary<string, Stream> assets)
        {
            _assets = assets;
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> TrySetDataToPresenter()
        {
            // Uses the feature info cached on the service rather than the value fetched earlier in
            // this chain.
            if (IsViewReady && IsDataValid())
            {
                return _presenter.WithData(_superChallengesService.SuperChallengeFeatureInfo, _superChallenge,
                    _rewards, _assets, StopToken);
            }

            // With valid info but missing rewards for a finished challenge, the presenter keeps
            // its previous data; only invalid feature info switches it to the empty state.
            if (!_superChallengesService.SuperChallengeFeatureInfo.IsValid)
            {
                _presenter.SetEmptyState();
            }
            
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Data counts as valid when feature info is valid and either the challenge is not
        /// finished, or it is a non-empty model with at least one reward; for example a Collected
        /// challenge with a zero-length reward array fails the check.
        /// </summary>
        private bool IsDataValid()
        {
            return _superChallengesService.SuperChallengeFeatureInfo.IsValid
                   && (!ShouldHaveRewards(_superChallenge)
                       || IsSuperChallengeValid(_superChallenge) && _rewards.Length != 0);
        }
        
        /// <summary>
        /// Also writes the argument into _superChallenge; IsDataValid passes that same field, so
        /// the stored value does not change.
        /// </summary>
        private bool IsSuperChallengeValid(DashesSuperChallengeModel timeChallenge)
        {
            _superChallenge = timeChallenge;
            return _superChallenge != DashesSuperChallengeModel.Empty;
        }
        
        private void TryShowView()
        {
            if (IsViewReady)
            {
                _holder.AddSuperDashView(_presenter.ViewContainer);
                // Collect and update handlers are attached only for a real challenge; with the
                // Empty model the view is shown without them.
                if (_superChallenge != DashesSuperChallengeModel.Empty)
                {
                    SubscribeOnCollect();
                    SubscribeOnUpdates();
                }
            }
        }
        
        private void SubscribeOnUpdates()
        {
            // Unsubscribing first keeps each handler attached only once even when this runs
            // repeatedly, as it does after every collect.
            UnsubscribeFromUpdates();
            
            _superChallengesService.SuperChallengeUpdated += OnProgressUpdated;
            
            _superChallenge.ProgressUpdated += OnProgressUpdated;
            _subscribedOnUpdates = true;
        }
        
        private void UnsubscribeFromUpdates()
        {
            _superChallengesService.SuperChallengeUpdated -= OnProgressUpdated;
            
            _superChallenge.ProgressUpdated -= OnProgressUpdated;
            _subscribedOnUpdates = false;
        }

        private void OnProgressUpdated()
        {
            // Starts a reload without awaiting it; the semaphore serializes reloads when events
            // arrive in quick succession.
            _semaphore.ExecuteConcurrently(ProcessSuperChallenge, StopToken);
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
            // Handlers come off first, so a second collect tap or an update event cannot start
            // another run while the collect command is in flight.
            UnsubscribeFromCollect();
            UnsubscribeFromUpdates();
            
            // A reload follows unless the command reports Error. Handlers are reattached in both
            // cases, and the update handler binds to whatever model the reload left in
            // _superChallenge.
            Observable.FromAsync(ExecuteCollect)
                .ThenIf(CollectSuccessfull, ProcessSuperChallenge, Unit.Nothing, StopToken)
                .Then(SubscribeOnCollect, StopToken)
                .Then(SubscribeOnUpdates, StopToken);
        }
        
        private Task<DashesPopupResult> ExecuteCollect()
        {
            return _commandFactory.Get<DashesSuperChallengeCollectCommand>()
                .Execute(this, _superChallenge);
        }
        
        private bool CollectSuccessfull(DashesPopupResult result)
        {
            return result != DashesPopupResult.Error;
        }

        protected override void OnStop()
        {
            // Removing a handler that was never added does nothing for C# events, so this runs
            // even when no view was ever shown.
            UnsubscribeFromUpdates();

            if (IsViewReady)
            {
                _holder.RemoveSuperDashView();
                // The container is disposed only after the holder has let go of it.
                _presenter.ViewContainer.Dispose();
                UnsubscribeFromCollect();
            }
        }
    }
}
