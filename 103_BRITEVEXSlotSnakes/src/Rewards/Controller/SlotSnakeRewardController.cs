/*
 * Gathers pool rewards from chips updates and shows them through reward views. OnStart requests
 * the reward assets and subscribes both to the board reward bus event and to the chips topic.
 * OnDataUpdated files incoming rewards by id into question-mark coins, board coins and free-spin
 * lists. PrizeRewardedHandler stores the reward data that ShowQMarkRewardView needs to pick a
 * coins or free-spins view, while ShowFinishBoardReward shows the summed board coins. Shown coin
 * totals are credited to the real balance, and a shown free-spin reward is published as a route
 * change and a RewardFreeSpin event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using EventBus;
using EventBus.Extensions;
using Newtonsoft.Json;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotSnakes.Rewards.Models;
using BRITEVEX.SlotSnakes.Rewards.View;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Rewards.View.Presenter;
using XLog;

namespace BRITEVEX.SlotSnakes.Rewards.Controller
{
    public class SlotSnakeRewardController : UIControllerWithResultBase<Unit>
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEventBusService _eventBusService;
        private readonly IChipsService _chipsService;

        /// <summary>
        /// These are the values of SlotSnakeRewardData.type that ShowQMarkRewardView handles; any
        /// other type shows nothing and returns false.
        /// </summary>
        private const string QmarkCoinsType = "QMARK_COINS";
        private const string QmarkFSType = "QMARK_FS";
        /// <summary>
        /// Formatted with SnakesChipsMessageType, this gives the chips topic
        /// "chips.collecting.update.SnakesLadders".
        /// </summary>
        private const string MessagePattern = "chips.collecting.update.{0}";
        private const string SnakesChipsMessageType = "SnakesLadders";

        /// <summary>
        /// These are the pool reward ids that OnDataUpdated files into the lists below; rewards
        /// with any other id are dropped.
        /// </summary>
        private const string QmarkCoinsRewardId = "snl_qmark_coins";
        private const string BoardCoinsRewardId = "snl_board_coins";
        private const string FSRewardId = "snl_qmark_free_spins";
        
        private readonly List<IDisposable> _busTokens = new List<IDisposable>();
        /// <summary>
        /// Amounts build up across chips updates until a view consumes them: the coin lists are
        /// summed and cleared when shown, and free-spin rewards are taken one at a time, oldest
        /// first.
        /// </summary>
        private readonly List<double> _qMarkRewards = new List<double>();
        private readonly List<double> _boardRewards = new List<double>();
        private readonly List<FSRewardDto> _fsRewards = new List<FSRewardDto>();

        /// <summary>
        /// Holds the latest board reward event; it is cleared only after a question-mark view has
        /// been shown, and ShowQMarkRewardView returns false while it is null.
        /// </summary>
        private SlotSnakeRewardData _rewardData;

        private IDisposable _subscription;
        
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeRewardController));

        public SlotSnakeRewardController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusService eventBusService, 
            IChipsService chipsService,
            IPresenterFactory presenterFactory,
            IBalanceProvider balanceProvider)
            : base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _balanceProvider = balanceProvider;
            _remoteAssetsHandler = remoteAssetsHandler;
            _eventBusService = eventBusService;
            _chipsService = chipsService;
        }

        /// <summary>
        /// Returns true when the type matched and a show was attempted, even if view or presenter
        /// creation then failed; it returns false when there is no reward data, the assets failed
        /// to load, the controller stopped, or the type is unknown.
        /// </summary>
        public async Task<bool> ShowQMarkRewardView(IViewContext context)
        {
            if (_rewardData == null)
            {
                return false;
            }

            var requestResult =
                await _remoteAssetsHandler.RequestAndWait("slot_snakes_rewards", StopToken);
            if (!requestResult)
            {
                return false;
            }

            // Checked after each await in this class, because the controller can stop while a
            // request is pending and would otherwise go on creating views.
            if (!IsControllerAlive)
            {
                Logger.Warn("Showing board reward view was interrupted");
                return false;
            }

            switch (_rewardData.type)
            {
                case QmarkCoinsType:
                    await ShowQMarkCoinsReward(context);
                    return true;

                case QmarkFSType:
                    await ShowQMarkFSReward(context);
                    return true;
            }

            return false;
        }

        public async Task ShowFinishBoardReward(IViewContext context)
        {
            var requestResult =
                await _remoteAssetsHandler.RequestAndWait("slot_snakes_rewards", StopToken);
            if (!requestResult)
            {
                return;
            }
            if (!IsControllerAlive)
            {
                Logger.Warn("Showing board reward view was interrupted");
                return;
            }

            // When IsInsignificant with 0.01 judges the total too small, nothing is shown and the
            // list is left untouched.
            var rewardAmount = _boardRewards.Sum();
            if (rewardAmount.IsInsignificant(0.01))
            {
                return;
            }

            var view = await UIFactory.CreateAndInitializeAsync<SlotSnakeRewardBoardCoinsView>(StopToken);
            if (!IsControllerAlive)
            {
                Logger.Warn("Showing board reward view was interrupted");
                return;
            }

            if (view == null)
            {
                Logger.Error("RewardView was not created");
                return;
            }

            var presenter = _presenterFactory.Create<SlotSnakeRewardCoinsPresenter, ISlotSnakeRewardCoinsView>(view);
            if (presenter == null)
            {
                Logger.Error("presenter was not created");
                return;
            }

            // Summed again because chips updates may have added amounts while the view was being
            // created; the list is cleared before the show, so amounts that arrive during the show
            // wait for the next call.
            rewardAmount = _boardRewards.Sum();
            _boardRewards.Clear();
            presenter.UpdateRewardAmount(rewardAmount);

            // The balance is credited only after context.Show completes, using the amount already
            // cleared from the list.
            await context.Show(view, StopToken);

            AddToBalance(rewardAmount);
        }

        protected override void OnInitialize()
        {
            //do nothing
        }

        /// <summary>
        /// This is async void, so OnStart returns before the chips subscription completes;
        /// _subscription stays null until then, which OnDispose allows for.
        /// </summary>
        protected override async void OnStart()
        {
            // Starts loading without waiting; the show methods later await RequestAndWait for the
            // same bundle.
            _remoteAssetsHandler.RequestResources("slot_snakes_rewards");

            // ReSharper disable once ArrangeMethodOrOperatorBody
            _busTokens.Add(
                _eventBusService.SubscribeDeserializableData<SlotSnakeRewardData>(
                    "BRITEVEX.SlotSnakes",
                    "SlotSnakeBoardRewarded",
                    PrizeRewardedHandler));

            // subscribe for chips
            _subscription =
                await _chipsService.Subscribe<ChipsPoolRewardsCollectionDto>(
                    string.Format(MessagePattern, SnakesChipsMessageType), OnDataUpdated);
        }

        protected override void OnStop()
        {
            //do nothing
        }

        protected override void OnDispose()
        {
            _busTokens.DisposeAll();
            _subscription?.Dispose();
        }

        /// <summary>
        /// Files each non-null pool reward synchronously and returns a completed task; a null
        /// collection or an empty list does nothing.
        /// </summary>
        private Task OnDataUpdated(ChipsPoolRewardsCollectionDto rewardsCollection)
        {
            if (rewardsCollection == null || rewardsCollection.poolRewards.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            foreach (var poolReward in rewardsCollection.poolRewards)
            {
                if (poolReward == null)
                {
                    continue;
                }

                switch (poolReward.id)
                {
                    case QmarkCoinsRewardId:
                        // The amount arrives as text, and the invariant culture parses "12.5" as
                        // 12.5 whatever the device locale.
                        _qMarkRewards.Add(Convert.ToDouble(poolReward.amount, CultureInfo.InvariantCulture));
                        break;

                    case BoardCoinsRewardId:
                        _boardRewards.Add(Convert.ToDouble(poolReward.amount, CultureInfo.InvariantCulture));
                        break;

                    case FSRewardId:
                        // For free spins, the amount text holds a JSON object, which is
                        // deserialized into FSRewardDto and queued.
                        var fsReward = JsonConvert.DeserializeObject<FSRewardDto>(poolReward.amount);
                        _fsRewards.Add(fsReward);
                        break;
                }
            }

            return Task.CompletedTask;
        }

        private async Task ShowQMarkCoinsReward(IViewContext context)
        {
            var view = await UIFactory.CreateAndInitializeAsync<SlotSnakeRewardCoinsView>(StopToken);
            if (!IsControllerAlive)
            {
                Logger.Warn("Showing board reward view was interrupted");
                return;
            }

            if (view == null)
            {
                Logger.Error("RewardView was not created");
                return;
            }

            var presenter = _presenterFactory.Create<SlotSnakeRewardCoinsPresenter, ISlotSnakeRewardCoinsView>(view);
            if (presenter == null)
            {
                Logger.Error("QMarkCoins presenter was not created");
                return;
            }

            var rewardAmount = _qMarkRewards.Sum();
            _qMarkRewards.Clear();
            presenter.UpdateRewardAmount(rewardAmount);

            await context.Show(view, StopToken);

            AddToBalance(rewardAmount);
            _rewardData = null;
        }

        private async Task ShowQMarkFSReward(IViewContext context)
        {
            // Takes the oldest queued free-spin reward; with none queued, it publishes
            // MaasRouteChanged and returns, leaving _rewardData set.
            var rewardDto = _fsRewards.FirstOrDefault();

            if (rewardDto == null)
            {
                _eventBusService.PublishSimple("InternalSlot", "MaasRouteChanged");
                return;
            }

            ISlotSnakeRewardFSView view = null;

            // Only "highOnly" and "stickyWild" have views; any other type leaves view null, which
            // is logged below as not created.
            if (rewardDto.freeSpinsType == "highOnly")
            {
                view = await UIFactory.CreateAndInitializeAsync<SlotSnakeRewardFSHighPayingView>(StopToken);
            }
            else if (rewardDto.freeSpinsType == "stickyWild")
            {
                view = await UIFactory.CreateAndInitializeAsync<SlotSnakeRewardFSStickyView>(StopToken);
            }

            if (!IsControllerAlive)
            {
                Logger.Warn("Showing board reward view was interrupted");
                return;
            }

            if (view == null)
            {
                Logger.Error("RewardView was not created");
                return;
            }

            var presenter =
                _presenterFactory.Create<SlotSnakeRewardFSPresenter, ISlotSnakeRewardFSView>(view);
            if (presenter == null)
            {
                Logger.Error("QMarkCoins presenter was not created");
                return;
            }

            // The reward is removed only once both view and presenter exist, so a failed creation
            // keeps it queued for the next call.
            _fsRewards.Remove(rewardDto);

            presenter.UpdateFSAmount(rewardDto.freeSpinsAmount);
            presenter.UpdateTotalBet(rewardDto.betValue);

            await context.Show(view, StopToken);
           
            _rewardData = null;

            // ModeId is routeId with "freeSpin/mode" removed, e.g. "freeSpin/mode3" gives 3;
            // int.Parse throws if any other text is left over.
            var reward = new RewardFreeSpinsDto
            {
                Count = rewardDto.freeSpinsAmount,
                TotalBetValue = rewardDto.betValue,
                ModeId = int.Parse(rewardDto.routeId.Replace("freeSpin/mode", string.Empty))
            };
            _eventBusService.Publish("InternalSlot", "SetMaasRoute", rewardDto.routeId);
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines", "RewardFreeSpin", reward);
        }
        
        /// <summary>
        /// Null events are ignored; otherwise the data replaces any earlier unshown reward data,
        /// and its question mark is republished as QMarkWon.
        /// </summary>
        private void PrizeRewardedHandler(SlotSnakeRewardData data)
        {
            if (data == null)
            {
                return;
            }

            _rewardData = data;
            _eventBusService.Publish<SlotSnakeBoardQuestionMark>("BRITEVEX.SlotSnakes", "QMarkWon", _rewardData.questionMark);
        }

        private void AddToBalance(double winAmount)
        {
            if (winAmount <= 0)
            {
                return;
            }

            // Raises the real balance by winAmount and then lowers the delta by the same amount,
            // e.g. a balance of 1000 and a win of 50 gives 1050.
            _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + winAmount, winAmount);
            _balanceProvider.Balance.DecreaseDelta(winAmount);
        }
    }
}
