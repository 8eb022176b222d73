/*
 * Event bus command that starts a Whammy minigame for a given context, the command ShowGames sends
 * through the command proxy. When the WhammyMinigame feature is disabled it sets Result to false
 * without running anything. Otherwise it awaits the start command and stores its result, boxed to
 * object, in Result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Root.Command;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper.EventBusCommand
{
    public class StartWhammyMinigameEventBusCommand : EventBusCommand<IWhammyMinigameContext>
    {
        private readonly IWhammyMinigameStartGameCommand _minigameStartGameCommand;
        private readonly IFeatureProvider _featureProvider;

        public StartWhammyMinigameEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IFeatureProvider featureProvider,
            IWhammyMinigameStartGameCommand minigameStartGameCommand
        ) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _minigameStartGameCommand = minigameStartGameCommand;
        }

        protected override async Task ProcessCommand(IWhammyMinigameContext context)
        {
            // The feature check runs on every call, so toggling the feature affects the next game
            // started.
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.WhammyMinigame))
            {
                Result = false;
                return;
            }
            
            var result = await _minigameStartGameCommand.Execute(context);
            Result = (object)result;
        }
    }
}
