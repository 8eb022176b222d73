/*
 * Plays coin and second-currency balance animations over this controller's view by publishing
 * requests on the coins event-bus channel after the needed remote assets load. Two completion
 * sources keep the fly-in and the balance tooltip from overlapping: a fly-in waits until the
 * tooltip reports hidden, and a tooltip waits until the coins animation reports finished. The
 * second-currency start balance is fetched separately by PrepareSlotoBucksAnimation and reused by
 * ShowSlotoBucksAnimation. Disposal drops the subscriptions and hides both coin visuals.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.UI;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.PlayerProfile.Inbox.Contracts;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
    public class InboxBalanceAnimationController : ControllerBase
    {
        private const string CoinsAssetsTag = "inbox_coins";
        private const string SlotoBucksFlyAnimationAssetsTag = "sloto_bucks_accumulation_animation";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(InboxBalanceAnimationController));
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusService _eventBusService;
        private readonly IBalance _balance;

        private readonly List<IDisposable> subscriptions = new List<IDisposable>();
        /// <summary>
        /// Each gate's task completes when its visual finishes. A call creates a new one only if
        /// the previous one has completed, so overlapping calls of one kind share a single gate.
        /// </summary>
        private TaskCompletionSource<Monosyne.Unit> _coinsFlyingTcs = new TaskCompletionSource<Monosyne.Unit>();
        private TaskCompletionSource<Monosyne.Unit> _balanceTooltipTcs = new TaskCompletionSource<Monosyne.Unit>();
        private double _slotoBucksBalance;

        public InboxBalanceAnimationController(IRemoteAssetsHandler assetsHandler, IEventBusService eventBusService, IBalance balance)
        {
            _assetsHandler = assetsHandler;
            _eventBusService = eventBusService;
            _balance = balance;
            // Both gates start completed so that the first call of either kind runs without
            // waiting.
            _coinsFlyingTcs.TrySetResult(Monosyne.Unit.Nothing);
            _balanceTooltipTcs.TrySetResult(Monosyne.Unit.Nothing);
        }

        public  async Task UpdateBalanceByAmount(double coinsAmount, bool withFlyingCoins)
        {
            // Nothing is shown if the assets fail to load or the controller dies while waiting.
            var resourcesLoaded = await _assetsHandler.RequestAndWait(CoinsAssetsTag, StopToken);
            if (!IsControllerAlive || !resourcesLoaded)
            {
                Log.Info($"Resources by tag {CoinsAssetsTag} were not loaded. Or controller is not alive {IsControllerAlive}");
                return;
            }

            if (withFlyingCoins)
            {
                // A fly-in waits for any shown tooltip to be hidden, then opens its own gate,
                // which CoinsAnimationFinished completes.
                await _balanceTooltipTcs.Task;
                if (_coinsFlyingTcs.Task.IsCompleted)
                {
                    _coinsFlyingTcs = new TaskCompletionSource<Monosyne.Unit>();
                }
                
                _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                    new CoinsFlyFixedAnimationParameters(((IViewContext<ContainerNode>)ViewContext).View, coinsAmount, 0d));
            }
            else
            {
                // A tooltip waits for any running fly-in to finish, so the two never appear
                // together.
                await _coinsFlyingTcs.Task;
                if (_balanceTooltipTcs.Task.IsCompleted)
                {
                    _balanceTooltipTcs = new TaskCompletionSource<Monosyne.Unit>();
                }
                
                _eventBusService.Publish("BRITEVEX.Arena:Coins", "UpdateCoinsBalanceTooltip",
                    new CoinsBalanceTooltipUpdateParameters(coinsAmount, _balance.RealBalance + coinsAmount, ((IViewContext<ContainerNode>)ViewContext).View, true));
            }
        }

        public async Task ShowSlotoBucksAnimation(double delta)
        {
            var resourcesLoaded = await _assetsHandler.RequestAndWait(SlotoBucksFlyAnimationAssetsTag, StopToken);
            if (!IsControllerAlive || !resourcesLoaded)
            {
                Log.Info($"Resources by tag {SlotoBucksFlyAnimationAssetsTag} were not loaded. Or controller is not alive {IsControllerAlive}");
                return;
            }

            // _slotoBucksBalance is 0 unless PrepareSlotoBucksAnimation has completed before this
            // call.
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartSlotoBucksAnimation",
                new CoinsFlyFixedAnimationParameters(((IViewContext<ContainerNode>)ViewContext).View, delta, _slotoBucksBalance));
        }

        protected override void OnInitialize()
        {
            // Only the coin assets are requested up front. The second-currency assets are
            // requested when ShowSlotoBucksAnimation runs.
            _assetsHandler.RequestResources(CoinsAssetsTag);

            subscriptions.Add(
                _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsBalanceTooltipHidden",
                    OnBalanceTooltipHidden));

            subscriptions.Add(
                _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished",
                    OnCoinsAnimationFinished));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            subscriptions.DisposeAll();
            // Hiding both visuals on dispose keeps them from staying on screen after this
            // controller's view is gone.
            _eventBusService.PublishSimple("BRITEVEX.Arena:Coins",
                "HideCoinsBalanceTooltip");
            _eventBusService.PublishSimple("BRITEVEX.Arena:Coins",
                "HideCoinsAnimation");
        }

        private void OnBalanceTooltipHidden()
        {
            _balanceTooltipTcs.TrySetResult(Monosyne.Unit.Nothing);
        }

        private void OnCoinsAnimationFinished()
        {
            _coinsFlyingTcs.TrySetResult(Monosyne.Unit.Nothing);
        }

        public async void PrepareSlotoBucksAnimation()
        {
            // The request uses DisposeToken rather than StopToken, so it can finish after a stop
            // and before disposal.
            var balanceAmount = await _eventBusService.PublishRequestSafe<CurrencyBalanceDto>(
                "BRITEVEX.SecondCurrency",
                "GetCurrencyBalance", new GetCurrencyBalanceArgsDto
                {
                    CurrencyId = 10005
                }, DisposeToken);
            _slotoBucksBalance = balanceAmount.Balance;
        }
    }
}
