// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Storage.Session;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>Adds a spin's prizes to the session's winnings, one entry an icon (amounts and quantities summed).</summary>
    public class SessionStatsStorageMutator : ISessionStatsStorageMutator, BRITEVEX.AceMachine.Common.Interactor.ISessionStatsStorageMutator
    {
        private readonly ISessionStatsStorageMutable _storage;

        public SessionStatsStorageMutator(ISessionStatsStorageMutable storage)
        {
            _storage = storage;
        }

        public void AddSpinResult(SpinResultModel spinResult)
        {
            if (spinResult?.Prizes == null) return;
            foreach (var prize in spinResult.Prizes)
            {
                var key = prize.ImageName ?? string.Empty;
                PrizeModel won;
                _storage.AggregatedPrizes[key] = _storage.AggregatedPrizes.TryGetValue(key, out won)
                    ? new PrizeModel(won.ImageName, won.WinLineId, won.Amount + prize.Amount, won.SkuId, won.Quantity + prize.Quantity, won.Multiplier)
                    : prize;
            }
        }
    }
}
