/*
 * Collects a bank reward from the arena rewards service and drives the collect popup through the
 * overrides of DashesPopupControllerBase. PrepareData calls Collect with the reward id and keeps
 * the collected rewards in _collectedRewards. TrySetData hands those rewards to the presenter.
 * Process runs the SKU post-processor command on them, then passes the popup result through.
 * TrySetData and Process both read _collectedRewards, so they rely on PrepareData having finished
 * first.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bank.View.Collect;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Command;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBankCollectController : DashesPopupControllerBase<DashesBankCollectPopupPresenter,
        DashesBankCollectPopup, IDashesBankCollectPopup>
    {
        public class Parameters
        {
            public readonly string RewardId;

            public Parameters(string rewardId)
            {
                RewardId = rewardId;
            }
        }
        
        private readonly string _rewardId;
        private readonly IArenaRewardsService _arenaRewardsService;
        private readonly ICommandFactory _commandFactory;
        
        /// <summary>
        /// Set only in ProcessCollectResultStatus, so it stays null until the collect call has
        /// returned.
        /// </summary>
        private ArenaRewardModel[] _collectedRewards;

        
        public DashesBankCollectController(Parameters parameters, IArenaRewardsService arenaRewardsService,
            ICommandFactory commandFactory,
            Presenters.Presenter.IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
        {
            _rewardId = parameters.RewardId;
            _arenaRewardsService = arenaRewardsService;
            _commandFactory = commandFactory;
        }

        protected override string AssetsTag { get => "dashes_bank_collect_popup"; }
        /// <summary>
        /// The task yields the boolean chosen in ProcessCollectResultStatus.
        /// </summary>
        protected override Task<bool> PrepareData()
        {
            return Observable
                .FromAsync(() => _arenaRewardsService.Collect(_rewardId))
                .Then(ProcessCollectResultStatus, StopToken);
        }

        private Task<bool> ProcessCollectResultStatus(ArenaRewardsListModel rewardsListModel)
        {
            _collectedRewards = rewardsListModel.CollectedRewardModels();
            
            Log.Info($"Collected {_collectedRewards.Length} rewards with RewardId {_rewardId}.");
            
            // Only SUCCESS and NOT_COLLECTED can yield true, and only with at least one collected
            // reward. SUCCESS with 0 rewards gives false, and so do NOTHING_TO_COLLECT and every
            // other status; those other statuses log the error code.
            switch(rewardsListModel.Status)
            {
                case ArenaRewardCollectStatus.SUCCESS:
                case ArenaRewardCollectStatus.NOT_COLLECTED:
                    return Task.FromResult(_collectedRewards.Length != 0);
                case ArenaRewardCollectStatus.NOTHING_TO_COLLECT:
                    Log.Info("Rewards are already collected");
                    return Task.FromResult(false);
                default:
                    Log.Info($"Collect failed. ErrorCode = {rewardsListModel.ErrorCode}");
                    return Task.FromResult(false);
            }
        }

        /// <summary>
        /// The popup result is returned as given; the post-processors only add a wait before it.
        /// </summary>
        protected override Task<DashesPopupResult> Process(DashesPopupResult popupResult)
        {
            return ExecuteSkuPostProcessors().Then(_ => Task.FromResult(popupResult), StopToken);
        }

        /// <summary>
        /// Skipped when no rewards were collected; otherwise the command is awaited before Process
        /// returns the result.
        /// </summary>
        private async Task<Unit> ExecuteSkuPostProcessors()
        {
            if (_collectedRewards.Length != 0)
            {
                await _commandFactory.Get<ISkuHandlerPostProcessorCommand>()
                    .Execute(_collectedRewards);
            }

            return Unit.Nothing;
        }

        protected override Task<bool> TrySetData()
        {
            return Presenter.SetRewards(_collectedRewards);
        }
    }
}
