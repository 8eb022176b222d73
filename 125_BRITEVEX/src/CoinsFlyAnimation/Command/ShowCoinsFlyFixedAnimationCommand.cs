/*
 * Turns one event bus round trip into an awaitable task. Execute subscribes to the finished
 * notification, publishes the start notification with the parameters, and returns a task.
 * FinishAnimation completes that task when the finished notification arrives. Each instance has a
 * single completion source, so it resolves only once.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;

namespace BRITEVEX.CoinsFlyAnimation.Command
{
    public class ShowCoinsFlyFixedAnimationCommand : IShowCoinsFlyFixedAnimationCommand
    {
        private const string NotificationCategoryName = "BRITEVEX.Arena:Coins";
        private const string NotificationType_CoinAnimation_Start = "StartCoinsAnimation";
        private const string NotificationType_CoinsAnimation_End = "CoinsAnimationFinished";

        private readonly IEventBusService _eventBusService;
        private IDisposable _subscription;
        private readonly TaskCompletionSource<Unit> _coinsAnimationTaskCompletionSource = new TaskCompletionSource<Unit>();

        public ShowCoinsFlyFixedAnimationCommand(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public Task<Unit> Execute(CoinsFlyFixedAnimationParameters data)
        {
            // The subscription is made before publishing so that a finished notification sent
            // during Publish is still caught and the task completes.
            _subscription = _eventBusService.SubscribeSimple(NotificationCategoryName, NotificationType_CoinsAnimation_End, FinishAnimation);
            _eventBusService.Publish(NotificationCategoryName, NotificationType_CoinAnimation_Start, data);
            return _coinsAnimationTaskCompletionSource.Task;
        }

        private void FinishAnimation()
        {
            _subscription.DisposeIfNotNull();
            // TrySetResult does nothing on repeated finished notifications, so a later one does
            // not throw.
            _coinsAnimationTaskCompletionSource.TrySetResult(Unit.Nothing);
        }
    }
}
