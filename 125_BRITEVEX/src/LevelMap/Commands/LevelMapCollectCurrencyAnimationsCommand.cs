/*
 * Plays the coin and gem fly animations for a Level Map reward. Coins go through the event bus:
 * ExecuteCoins listens for the finish event, publishes the start event with a fixed-parameters
 * object aimed at the coins placeholder, and waits for the finish signal. Gems go through a
 * second-currency command taken from the command factory, and only that path takes a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SecondCurrency.API;
using Monosyne.Content;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.LevelMap.Commands
{
    public class LevelMapCollectCurrencyAnimationsCommand
    {
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;

        public LevelMapCollectCurrencyAnimationsCommand(IEventBusService eventBusService, ICommandFactory commandFactory)
        {
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
        }

        public async Task ExecuteCoins(ILevelMapExternalAnimationsParameters animParams, double coinsRewardAmount)
        {
            var taskSource = new TaskCompletionSource<Unit>();
            var coinsFixedAnimationParameters = new CoinsFlyFixedAnimationParameters(
                animParams.CoinsIndicationPlaceholder,
                coinsRewardAmount,
                0);
            // The subscription is made before the publish so a finish event raised during Publish
            // is still caught; a second finish event before Dispose would make SetResult throw.
            var subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished",
                () => taskSource.SetResult(Unit.Nothing));
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation", coinsFixedAnimationParameters);
            // There is no token or timeout, so this await ends only when the finish event arrives;
            // ConfigureAwait(false) lets the Dispose below run off the original context.
            await taskSource.Task.ConfigureAwait(false);
            subscription.Dispose();
        }

        public Task ExecuteGems(ILevelMapExternalAnimationsParameters animParams, double gemsBalanceDelta, CancellationToken token)
        {
            return _commandFactory.Get<ISecondCurrencyFlyAnimationCommand>()
                .Execute(animParams.GemsIndicationPlaceholder, gemsBalanceDelta, token);
        }
    }
}
