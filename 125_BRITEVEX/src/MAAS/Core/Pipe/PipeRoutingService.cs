/*
 * Walks the server's pipe sequence. Initialize sets the first step from config. NextPipe sends the
 * current step and makes the config entry for the returned route the new current step. Steps
 * flagged IsAuto are sent at once by recursion, so a chain of auto steps runs until a step is not
 * auto. A one-slot semaphore lets only one call at a time send and update the current step.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.MAAS.Core.Networking.API;

namespace BRITEVEX.MAAS.Core.Pipe
{
    public class PipeRoutingService
    {
	    private readonly IGameNetworkConfig _gameNetworkConfig;
	    private readonly NextPipeCaller _nextPipeCaller;
	    /// <summary>
	    /// Current step, read and replaced under the semaphore in NextPipe; SetNextPipe writes it
	    /// without the lock.
	    /// </summary>
	    private NextPipe _nextPipe;
	    private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public PipeRoutingService(IGameNetworkConfig gameNetworkConfig, NextPipeCaller nextPipeCaller)
        {
	        _gameNetworkConfig = gameNetworkConfig;
	        _nextPipeCaller = nextPipeCaller;
        }

        public async Task Initialize(string initialPipe)
        {
            SetNextPipe(initialPipe);
            await CheckAndDoAutoExecution(_nextPipe).ConfigureAwait(false);
        }

        public async Task NextPipe()
        {
	        NextPipe routed;
	        await _semaphore.WaitAsync(CancellationToken.None);
            try
            {
	            var nextPipe = await _nextPipeCaller.Call(_nextPipe).ConfigureAwait(false);
	            _nextPipe = routed = GetPipe(nextPipe.Next);
            }
            finally
            {
	            _semaphore.Release();
            }

			// Runs after the release because the recursive NextPipe waits on the same
			// non-reentrant semaphore and would block forever if it were still held.
			await CheckAndDoAutoExecution(routed).ConfigureAwait(false);
        }

        public void SetNextPipe(string path)
        {
	        _nextPipe = GetPipe(path);
        }

        private NextPipe GetPipe(string path)
        {
            var pipe = _gameNetworkConfig.Pipes[path];
	        // Next is set to the lookup key so that the step carries its own path into the request
	        // address.
	        pipe.Next = path;
	        return pipe;
        }
        
        private async Task CheckAndDoAutoExecution(NextPipe nextPipe)
        {
	        if (nextPipe.IsAuto)
		        await NextPipe().ConfigureAwait(false);
        }
    }
}
