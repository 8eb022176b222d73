/*
 * Runs an async animation callback one at a time. A call made while a run is in progress returns
 * at once, and its parameter is discarded rather than queued. Every run receives the cancellation
 * token given at construction.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel
{
    internal class ConcurrentAsyncAnimator<T>
    {
        private readonly Func<T, CancellationToken, Task> _animator;
        private readonly CancellationToken _cancellationToken;
        private bool _isExecuting;
        
        public ConcurrentAsyncAnimator(Func<T, CancellationToken, Task> animator, CancellationToken token)
        {
            _animator = animator;
            _cancellationToken = token;
        }

        public async Task Execute(T param)
        {
            if (_isExecuting)
            {
                return;
            }

            _isExecuting = true;
            await _animator(param, _cancellationToken);
            _isExecuting = false;
        }
    }
}
