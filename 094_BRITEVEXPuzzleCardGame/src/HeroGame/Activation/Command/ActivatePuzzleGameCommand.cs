/*
 * Starts a hero game activation through the shared activator and returns only the game id of the
 * result, without showing any overlay.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.PuzzleCardGame.HeroGame.Activation.Interactor;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command
{
    internal class ActivatePuzzleGameCommand : IActivatePuzzleGameCommand
    {
        private readonly IHeroGameActivator _heroGameActivator;

        public ActivatePuzzleGameCommand(IHeroGameActivator heroGameActivator)
        {
            _heroGameActivator = heroGameActivator;
        }

        public Task<string> Execute(int heroId,
                                    string activationSource,
                                    CancellationToken stopToken)
        {
            // Then maps the activation's HeroExternalGameInfo to its GameId string; while the
            // activator already has an unfinished activation, this awaits that same task rather
            // than starting another.
            return _heroGameActivator.Activate(heroId,
                                               activationSource,
                                               stopToken)
                                     .Then(info => info.GameId, stopToken);
        }
    }
}
