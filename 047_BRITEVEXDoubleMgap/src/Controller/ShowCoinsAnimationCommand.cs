/*
 * Runs the coin fly animation and waits for it to end before refreshing the balance. Execute
 * subscribes to the finish message, publishes the start message with the node and delta, and
 * awaits a completion source that FinishAnimation completes. It then silently resets the balance
 * delta and updates the balance.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;

namespace BRITEVEX.DoubleMgap.Controller
{
    public class ShowCoinsAnimationCommand
    {
        private readonly IEventBusService _eventBusService;
        private readonly IBalance _balance;

        private IDisposable _subscription;

        private TaskCompletionSource<Unit> _coinsAnimationTaskCompletionSource = new TaskCompletionSource<Unit>();

        public ShowCoinsAnimationCommand(IEventBusService eventBusService, IBalance balance)
        {
            _eventBusService = eventBusService;
            _balance = balance;
        }

        public async Task<Unit> Execute(ContainerNode node, double delta)
        {
            // Each call gets a fresh source, because a completed TaskCompletionSource cannot be
            // reused.
            _coinsAnimationTaskCompletionSource = new TaskCompletionSource<Unit>();
            // Subscribing before publishing means a finish message raised during Publish is still
            // caught. If that message never arrives, Execute never completes.
            _subscription = _eventBusService.SubscribeSimple(
                "BRITEVEX.Arena:Coins",
                "CoinsAnimationFinished",
                FinishAnimation);

            var parameters = new CoinsFlyFixedAnimationParameters(node, delta, 0d);
            _eventBusService.Publish(
                "BRITEVEX.Arena:Coins",
                "StartCoinsAnimation",
                parameters);

            await _coinsAnimationTaskCompletionSource.Task;
            _balance.ResetDeltaSilent();
            _balance.UpdateBalance();

            return Unit.Nothing;
        }

        private void FinishAnimation()
        {
            _subscription.DisposeIfNotNull();
            _coinsAnimationTaskCompletionSource.SetResult(Unit.Nothing);
        }
    }
}
