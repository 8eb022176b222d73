/*
 * Exposes the stored game level to the router. NeedShowIntro is true only at level 0, so the intro
 * appears on a fresh game and is skipped once play has advanced.
 */
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;

namespace BRITEVEX.ElevatorMiniGame.Game.Router.Interactor
{
    internal class ElevatorMiniGameRouterInteractor : IElevatorMiniGameRouterInteractor
    {
        private readonly IElevatorMiniGameStorage _gameStorage;

        public ElevatorMiniGameRouterInteractor(IElevatorMiniGameStorage gameStorage)
        {
            _gameStorage = gameStorage;
        }

        public int CurrentGameLevel => _gameStorage.GameState.Level;

        public bool NeedShowIntro => CurrentGameLevel == 0;
    }
}
