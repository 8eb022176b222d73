/*
 * Exposes the game interactor's multiplier values to the multiplier flow presenter: the
 * multiplication value, the multiplier count, the multi-spin limit and the prize count. Each
 * property reads through to the interactor on every access, so nothing is cached here.
 */
using BRITEVEX.FeatureMachineCommon.Game.Interactor;

namespace BRITEVEX.TrophyMachine.Game.Interactor
{
    /// <summary>
    /// Multiplier flow interactor.
    /// </summary>
    public class TrophyMachineMultiplierFlowInteractor
    {
        private readonly IGameInteractor _gameInteractor;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TrophyMachineMultiplierFlowInteractor"/> class.
        /// </summary>
        public TrophyMachineMultiplierFlowInteractor(IGameInteractor gameInteractor)
        {
            _gameInteractor = gameInteractor;
        }

        public int MultiplicationValue => _gameInteractor.MultiplicationValue;

        public int PrizesCount => _gameInteractor.GetPrizesCount();

        public int MultiplierCountValue => _gameInteractor.MultiplierCountValue;

        public int MultiSpinLimit => _gameInteractor.MultiSpinLimit;
    }
}
