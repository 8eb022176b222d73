// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.GameState;
using SF.Common.Model;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.AceMachine.Common.Interactor;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.AceMachine.Common.Storage;
using BRITEVEX.Contracts.Balance;

namespace BRITEVEX.AceMachine.Game.Interactor
{
    /// <summary>The album machine's spins: the player's spins left, a spin on the server and its coins.</summary>
    internal class GameInteractor : IGameInteractor
    {
        private readonly IAceMachineContext _context;
        private readonly IAceMachineService _service;
        private readonly IGameStateStorageMutable _stateStorage;
        private readonly ISessionStatsStorageMutator _sessionStatsMutator;
        private readonly IBalanceProvider _balanceProvider;
        private readonly Monosyne.Game _game;

        public GameInteractor(IAceMachineContext context, IAceMachineService service, IGameStateStorageMutable stateStorage,
            ISessionStatsStorageMutator sessionStatsMutator, IBalanceProvider balanceProvider, Monosyne.Game game)
        {
            _context = context;
            _service = service;
            _stateStorage = stateStorage;
            _sessionStatsMutator = sessionStatsMutator;
            _balanceProvider = balanceProvider;
            _game = game;
        }

        public int SpinsLeft => _stateStorage.UserState?.Spins ?? 0;

        public bool HasSpins() => SpinsLeft > 0;

        public bool IsArchivedAlbum() => !_context.IsCurrentAlbum;

        public async Task<Unit> Spin(CancellationToken stopToken)
        {
            var result = await _service.Spin(stopToken);
            _stateStorage.UpdateUserState(result.User);
            _stateStorage.UpdateReelResult(result.ReelResults);
            _stateStorage.UpdatePrizeResult(result.Prizes);
            _sessionStatsMutator.AddSpinResult(result);
            return Unit.Nothing;
        }

        /// <summary>Adds the last spin's coins to the player's balance.</summary>
        public void UpdateCoinsBalance()
        {
            var coins = _stateStorage.Prizes?.Where(p => p.SkuId == SkuId.Coins).Sum(p => p.Amount) ?? 0;
            if (coins <= 0) return;
            var balance = _balanceProvider.Balance;
            balance.SetRealBalanceSilent(balance.RealBalance + coins, coins);
        }

        /// <summary>The screen stays on through an auto-spin run.</summary>
        public void KeepScreenOn(ApplicationState applicationState)
        {
            _game.Platform.GameView.KeepScreenOn = true;
        }

        /// <summary>Once the machine closes the screen may sleep again, unless it was opened over a slot machine's
        /// screen, whose own screen lock then decides.</summary>
        public void KeepScreenOnAfterClose(ApplicationState applicationState)
        {
            if (applicationState != ApplicationState.Attached)
                _game.Platform.GameView.KeepScreenOn = false;
        }
    }
}
