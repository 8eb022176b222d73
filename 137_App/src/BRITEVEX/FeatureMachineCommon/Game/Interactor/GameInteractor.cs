// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Model;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Game.Interactor
{
    public class GameInteractor : IGameInteractor
    {
        private readonly IMachineService _machineService;
        private readonly IGameStateStorageMutable _stateStorage;
        private readonly ISessionStatsStorageMutator _sessionStatsMutator;
        private readonly IBalanceProvider _balanceProvider;
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalance;

        public GameInteractor(IMachineService machineService, IGameStateStorageMutable stateStorage,
            ISessionStatsStorageMutator sessionStatsMutator, IBalanceProvider balanceProvider,
            ISecondCurrencyBalanceService secondCurrencyBalance)
        {
            _machineService = machineService;
            _stateStorage = stateStorage;
            _sessionStatsMutator = sessionStatsMutator;
            _balanceProvider = balanceProvider;
            _secondCurrencyBalance = secondCurrencyBalance;
        }

        /// <summary>
        /// Reads 0 while no user state is stored (before the first load), so HasSpins is false
        /// until the state arrives.
        /// </summary>
        public int SpinsLeft => _stateStorage.UserState?.Spins ?? 0;
        public int MultiSpinLimit => _stateStorage.MachineState?.MultiSpinLimit ?? 0;
        public int MultiplierCountValue => _stateStorage.UserState?.MultiplierCount ?? 0;
        public int MultiplicationValue => _stateStorage.UserState?.MultiplicationValue ?? 0;

        public bool HasSpins() => SpinsLeft > 0;

        public async Task<Unit> Spin(CancellationToken stopToken)
        {
            // The server call comes first, so a failed or cancelled spin throws before anything
            // below runs and the stored state stays as it was.
            var result = await _machineService.Spin(stopToken);
            // The user state, reel results and prizes are all stored before the session stats are
            // updated, so readers of the storage see one spin's result throughout.
            _stateStorage.UpdateUserState(result.User);
            _stateStorage.UpdateReelResult(result.ReelResults);
            _stateStorage.UpdatePrizeResult(result.Prizes);
            _sessionStatsMutator.AddSpinResult(result);
            return Unit.Nothing;
        }

        /// <summary>
        /// Counts only the prizes of the last stored spin, not the session's.
        /// </summary>
        public int GetPrizesCount() => _stateStorage.Prizes.Count;

        public void UpdateBalance()
        {
            // Sums the amounts of the prizes whose SkuId is (SkuId)0. For example, prizes of that
            // kind worth 100 and 250, plus a booster, give 350.
            var coins = _stateStorage.Prizes.Where(p => p.SkuId == (SkuId)0).Sum(p => p.Amount);
            // With no such prize the sum is 0 and the balance is left alone.
            if (coins > 0)
            {
                var balance = _balanceProvider.Balance;
                // Nothing here marks the prizes as credited, so each call adds the same sum again.
                // The new balance is the current one plus the sum, and the sum is also passed as
                // the second argument.
                balance.SetRealBalanceSilent(balance.RealBalance + coins, coins);
            }
        }

        /// <summary>
        /// Both balances are read live from their providers on each call, not cached here.
        /// </summary>
        public double GetCoinsBalance() => _balanceProvider.Balance.RealBalance;

        public double GetGemsBalance() => _secondCurrencyBalance.GetCurrencyBalance(CurrencyId.Gems);
    }
}
