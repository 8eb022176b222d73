/*
 * Saga popup controller that collects one arena reward and shows what was collected. PrepareData
 * calls the arena rewards service with the reward id from the params and keeps the collected
 * reward models in a field. It reports whether the popup should continue. TrySetData hands those
 * models to the presenter, and Process runs SKU post-processors on them before passing the popup
 * result through unchanged. Both later steps read the field that only PrepareData fills, so
 * PrepareData must finish first.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Popup;
using BRITEVEX.Saga.View.Presenter;
using BRITEVEX.SkuHandler.API.Command;
using SF.Common.Controllers.Infra;
using SF.Common.Extensions;
using Monosyne;
using XLog;

namespace BRITEVEX.Saga.Controller.Popup
{
    [UsedImplicitly]
    [CommandBackendType(CommandConstants.IgnoreBackend)]
    [AdditionalResource(typeof(SagaResources))]
    public class SagaStreakCollectRewardsController
        : SagaPopupControllerBase<SagaStreakCollectRewardPopupPresenter,
            SagaStreakCollectRewardPopup, ISagaStreakCollectRewardPopup>
    {
        private readonly SagaStreakCollectRewardsControllerParams _controllerParams;
        private readonly IArenaRewardsService _arenaRewardsService;
        private readonly ICommandFactory _commandFactory;
        private readonly Logger _log = LogManager.Default.GetLogger(nameof(SagaStreakCollectRewardsController));

        /// <summary>
        /// Filled in ProcessCollectResultStatus before the status switch, so it is set even when
        /// the result leads to not showing the popup.
        /// </summary>
        private ArenaRewardModel[] _collectedRewards;
        
        public SagaStreakCollectRewardsController(SagaStreakCollectRewardsControllerParams controllerParams,
            IArenaRewardsService arenaRewardsService,
            ICommandFactory commandFactory,
            IPresenterFactory presenterFactory,
            BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler assetsHandler)
            : base(presenterFactory, assetsHandler)
        {
            _controllerParams = controllerParams;
            _arenaRewardsService = arenaRewardsService;
            _commandFactory = commandFactory;
        }

        protected override Logger Log => _log;

        protected override string AssetsTag => "saga_streak_reward_popup";

        /// <summary>
        /// The service call is wrapped with Observable.FromAsync and chained with Then under the
        /// stop token. Stopping the controller before the collect result arrives therefore keeps it
        /// from being processed.
        /// </summary>
        protected override Task<bool> PrepareData()
        {
            return Observable.FromAsync(() => _arenaRewardsService.Collect(_controllerParams.RewardId))
                .Then(ProcessCollectResultStatus, StopToken);
        }

        private Task<bool> ProcessCollectResultStatus(ArenaRewardsListModel rewardsListModel)
        {
            _collectedRewards = rewardsListModel.CollectedRewardModels();
            switch (rewardsListModel.Status)
            {
                // Success and Failed are treated alike. The popup proceeds only when at least one
                // reward was collected, so a Failed result that still lists 2 collected rewards
                // shows those 2.
                case ArenaRewardCollectStatus.Success:
                case ArenaRewardCollectStatus.Failed:
                    return Task.FromResult(_collectedRewards.Length > 0);
                case ArenaRewardCollectStatus.NotCollectable:
                    Log.Info("Rewards are already collected");
                    return Task.FromResult(false);
                // Any other status is logged with the result's error code and stops the popup.
                default:
                    Log.Info($"Collect failed. ErrorCode = {rewardsListModel.ErrorCode}");
                    return Task.FromResult(false);
            }
        }
        
        /// <summary>
        /// With no collected rewards the post-processor command is not fetched at all. The method
        /// still returns Unit.Nothing so it can be chained.
        /// </summary>
        private async Task<Unit> ExecuteSkuPostProcessors()
        {
            if (_collectedRewards.Length > 0)
            {
                await
                    _commandFactory.Get<ISkuHandlerPostProcessorCommand>()
                        .Execute(_collectedRewards);
            }
            return Unit.Nothing;
        }

        protected override Task<bool> TrySetData()
        {
            // Presenter setup always reports success once it completes. The continuation does not
            // inspect its result.
            return Observable.FromAsync(AddRewardsToPresenter).Then(_=>Task.FromResult(true), StopToken);
        }

        /// <summary>
        /// Post-processors run before the popup result is returned, and the popup result itself is
        /// not changed.
        /// </summary>
        protected override Task<SagaPopupResult> Process(SagaPopupResult popupResult)
        {
            return ExecuteSkuPostProcessors().Then(_=>Task.FromResult(popupResult), StopToken);
        }

        private Task<Unit> AddRewardsToPresenter()
        {
            return Presenter.SetData(_collectedRewards, StopToken);
        }
    }
}
