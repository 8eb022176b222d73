/*
 * Drives the trophy multiplier animations around a spin. ShowAnimations starts the multiplier
 * animation when the count equals the multi-spin limit, and resets it to default when the count
 * equals the skin's minimum index. AnimateMultiplierStop stops it at the limit, showing the real
 * multiplication value when there are prizes and a random value otherwise, and only then completes
 * the presenter. Both methods share one cancellation source: each start or stop cancels the
 * running animation and replaces the source, and disposal cancels whatever is still running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.TrophyMachine.Game.Interactor;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class TrophyMachineMultiplierFlowPresenter : PresenterBase
    {
        readonly ITrophyMachineGameView _gameView;
        readonly TrophyMachineMultiplierFlowInteractor _interactor;

        TrophyMachineAnimationPresenterParams _parameters;

        CancellationTokenSource _cancelationToken = new CancellationTokenSource();
        Random _randomGenerator = new Random();

        public TrophyMachineMultiplierFlowPresenter(ITrophyMachineGameView gameView, TrophyMachineMultiplierFlowInteractor interactor, TrophyMachineAnimationPresenterParams parameters)
        {
            _gameView = gameView;
            _interactor = interactor;
            _parameters = parameters;
        }

        protected void CancelAnimations()
        {
            _cancelationToken.Cancel();
        }

        protected override Task OnInitialize()
        {     
            // Initialization does not complete the presenter; completion comes only from
            // AnimateMultiplierStop.
            return CompletedTask;           
        }

        public async Task ShowAnimations()
        {
            if (_parameters.MultiplierCountValue == _interactor.MultiSpinLimit)
            {
                _cancelationToken.Cancel();
                _cancelationToken = new CancellationTokenSource();              
                await _gameView.AnimateMultiplierStart(_parameters.MultiplierCountValue, _cancelationToken.Token);
            }
            
            // TrophySkin must be non-null here, because its minimum index is read on every call.
            if (_parameters.MultiplierCountValue == _parameters.TrophySkin.TrophyMultiplierCounterIndexMin)
            {
                await _gameView.AnimateMultiplierToDefault(_cancelationToken.Token);
            }
        }
        
        public async Task AnimateMultiplierStop()
        {
            if (_parameters.MultiplierCountValue == _interactor.MultiSpinLimit)
            {
                _cancelationToken.Cancel();
                _cancelationToken = new CancellationTokenSource();
                await _gameView.AnimateMultiplierStop(GetMultiplicationValueOrRandom(), _cancelationToken.Token);
            }  
            
            Complete();
        }

        public int GetMultiplicationValueOrRandom()
        {
            if (_interactor.PrizesCount > 0)
            {
                return _interactor.MultiplicationValue;
            }
            
            // Random.Next excludes the upper bound, so an interval of 2 to 5 gives 2, 3 or 4.
            return _randomGenerator.Next(_parameters.TrophySkin.TrophyMultiplierRandomIntervalMin, _parameters.TrophySkin.TrophyMultiplierRandomIntervalMax);
        }
        
        protected override void OnDispose()
        {
            CancelAnimations();
        }
    }
}
