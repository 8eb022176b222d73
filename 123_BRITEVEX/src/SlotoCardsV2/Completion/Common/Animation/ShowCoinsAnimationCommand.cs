/*
 * Plays the coin fly animation through the event bus and returns a task that completes when the
 * animation reports it has finished. Execute picks the starting balance, subscribes to the finish
 * message, and then publishes the start message with the node, the coin delta and that start
 * value. The finish handler drops the subscription and completes the task.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Animation
{
    public class ShowCoinsAnimationCommand : IShowCoinsAnimationCommand
    {
        private readonly IEventBusService _busService;
        private readonly IBalanceProvider _balanceProvider;

        private IDisposable _token;
        /// <summary>
        /// Created once per instance, so one command serves one animation; TrySetResult ignores any
        /// later finish.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _tcs = new TaskCompletionSource<Unit>();

        public ShowCoinsAnimationCommand(IEventBusService busService,
                                         IBalanceProvider balanceProvider)
        {
            _busService = busService;
            _balanceProvider = balanceProvider;
        }

        public Task<Unit> Execute(ContainerNode node, double delta)
        {
            var start = _balanceProvider.Balance.RealBalance;
            // When the real balance and the balance without the reserved delta count as
            // insignificantly apart at the 0.01 tolerance, the delta is added to the start. For
            // example, 1000 and 1000 with a delta of 50 give a start of 1050, while 1000 and 950
            // keep a start of 1000.
            if ((_balanceProvider.Balance.RealBalance - _balanceProvider.Balance.RealBalanceWithoutReservedDelta)
                                                   .IsInsignificant(0.01))
            {
                start = _balanceProvider.Balance.RealBalance + delta;
            }

            // Subscribing before publishing means a finish message sent right after the start is
            // not missed.
            _token = _busService.SubscribeSimple("BRITEVEX.Arena:Coins",
                                                 "CoinsAnimationFinished",
                                                 OnCoinsFinished);
            _busService.Publish("BRITEVEX.Arena:Coins",
                                "StartCoinsAnimation",
                                new CoinsFlyFixedAnimationParameters(node,
                                                                     delta,
                                                                     start));

            return _tcs.Task;
        }

        private void OnCoinsFinished()
        {
            _token.DisposeIfNotNull();
            _tcs.TrySetResult(Unit.Nothing);
        }
    }
}
