/*
 * Runs the coin fly animation for a collected amount and completes once it ends.
 * CoinsAnimationParams carries the target node, the coin delta and a balance value. When the delta
 * is insignificant, the presenter skips the animation and completes at once. Otherwise it
 * subscribes to the finish event, then publishes the start event on the same channel. The
 * subscription is disposed on teardown.
 */
using EventBus;
using EventBus.Extensions;
using SF.Common;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using System;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.Utils;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter
{
    internal class CoinsAnimationParams
    {
        public ContainerNode Node { get; }
        public double CoinsDelta { get; }
        public double RealBalance { get; }

        public CoinsAnimationParams(ContainerNode node, double delta, double realBalance)
        {
            Node = node;
            CoinsDelta = delta;
            RealBalance = realBalance;
        }
    }

    internal class WOSWinningScreenCollectCoinsPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WOSWinningScreenPresenter");
        
        private readonly CoinsAnimationParams _parameters;
        private readonly IEventBusService _eventBusService;
        private readonly IBalance _balance;
        private IDisposable _subscription;
        private double _realBalance;
        
        public WOSWinningScreenCollectCoinsPresenter(
            CoinsAnimationParams parameters,
            IEventBusService eventBusService,
            IBalance balance)
        {
            _parameters = parameters;
            _eventBusService = eventBusService;
            _balance = balance;
        }

        protected override Task OnInitialize()
        {
            if (_parameters.CoinsDelta.IsInsignificant())
            {
                Complete();
                return Task.CompletedTask;
            }
            
            // The finish subscription is made before the start event is published, so a finish
            // raised during the publish call is not missed.
            _subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished", Complete);
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation", new CoinsFlyFixedAnimationParameters(_parameters.Node, _parameters.CoinsDelta, 0));
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // _subscription stays null when the delta was insignificant, which is why the dispose
            // call has to tolerate null.
            _subscription.DisposeIfNotNull();
        }
    }
}
