// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    /// <summary>The machine's game: the player's spins, the multiplier counter, a spin and its prizes.</summary>
    public interface IGameInteractor
    {
        int SpinsLeft { get; }
        int MultiSpinLimit { get; }
        int MultiplierCountValue { get; }
        int MultiplicationValue { get; }
        bool HasSpins();
        Task<Unit> Spin(CancellationToken stopToken);
        int GetPrizesCount();

        /// <summary>Adds the last spin's coins to the player's balance.</summary>
        void UpdateBalance();

        double GetCoinsBalance();
        double GetGemsBalance();
    }
}
