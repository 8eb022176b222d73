/*
 * Handles a bus command that carries a puzzle game context. When the context is null, or the hero
 * game feature check fails for its hero game id and game type, it returns an already completed
 * task and does nothing. Otherwise it hands the context to the activate-and-start command and
 * returns that command's task unchanged.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using API;
    using EventBus;
    using EventBus.Extensions.Commands;
    using Game.Root;
    using HeroGame.Bootstrap.Verification;
    using Monosyne;
    using System.Threading.Tasks;

    public class ActivateAndStartPuzzleCardGameEventBusCommand : EventBusCommand<IPuzzleGameContext>
    {
        private readonly IHeroGameFeatureVerificator _featureVerificator;
        private readonly IActivateAndStartPuzzleCardGameCommand _activateAndStartPuzzleCardGameCommand;

        public ActivateAndStartPuzzleCardGameEventBusCommand(
            ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            IHeroGameFeatureVerificator featureVerificator,
            IActivateAndStartPuzzleCardGameCommand activateAndStartPuzzleCardGameCommand)
            : base(responseWithTopic, busService)
        {
            _featureVerificator = featureVerificator;
            _activateAndStartPuzzleCardGameCommand = activateAndStartPuzzleCardGameCommand;
        }

        protected override Task ProcessCommand(IPuzzleGameContext context)
        {
            // The null test comes first, so a null context never reaches the verificator's
            // property reads.
            if (context == null || !_featureVerificator.VerifyFeatureHeroGameEnable(context.HeroGameId, context.GameType))
            {
                return Task.FromResult(Unit.Nothing);
            }
            
            return _activateAndStartPuzzleCardGameCommand.Execute(context);
        }
    }
}
