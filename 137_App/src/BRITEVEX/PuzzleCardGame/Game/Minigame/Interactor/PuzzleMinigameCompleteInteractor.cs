using System.Threading.Tasks;
using global::BonusGame.Api.Service.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.PuzzleCardGame.API;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    /// <summary>
    /// The round's end (PuzzleMinigameFSM's Complete state, once no pick or purchase is left): the prizes picked are
    /// collected by confirming the game's end at the bonus game server, through the play call the round's picks and its
    /// replay go through, with the pseudo pick id the hero games keep for that confirmation (048's BonusGameServicePickId).
    /// A failed call throws, and PuzzleMinigameCompletePresenter shows the error popup.
    /// </summary>
    public class PuzzleMinigameCompleteInteractor : IPuzzleMinigameCompleteInteractor
    {
        private readonly IBonusGameServiceV1Api _service;
        private readonly IPuzzleGameContext _gameContext;

        public PuzzleMinigameCompleteInteractor(IBonusGameServiceV1Api service, IPuzzleGameContext gameContext)
        {
            _service = service;
            _gameContext = gameContext;
        }

        public async Task<bool> Collect()
        {
            await _service.PlayBonusGame(_gameContext.GameId, BonusGameServicePickId.EndGameConfirmationId, false);
            return true;
        }
    }
}
