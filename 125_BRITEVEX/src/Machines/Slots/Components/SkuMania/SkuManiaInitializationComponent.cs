/*
 * Holds the slot start until every registered SkuMania completion source has finished, or until a
 * timeout passes, whichever comes first.
 */
namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    using Machines.Controllers;
    using Monosyne;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Scene.V3;

    public class SkuManiaInitializationComponent : SlotComponentBase, IAsyncableStart
    {
        private readonly IEnumerable<ISkuManiaInitializeCompletionSource> _initializeCompletions;
        private readonly ISkuManiaActivation _skuManiaActivation;
        /// <summary>
        /// Milliseconds: 120 * 1000 = 120000 ms, or two minutes.
        /// </summary>
        public int InitializaitionTimeout = 120 * 1000;

        public SkuManiaInitializationComponent(IEnumerable<ISkuManiaInitializeCompletionSource> initializeCompletions, ISkuManiaActivation skuManiaActivation)
        {
            _initializeCompletions = initializeCompletions;
            _skuManiaActivation = skuManiaActivation;
        }

        public async Task<Unit> OnStartAsync(CancellationToken token)
        {
            if (_skuManiaActivation.IsEnabled)
            {
                // A timeout is not an error, and a cancelled token ends the delay as cancelled,
                // which WhenAny returns without throwing. With no sources registered, WhenAll
                // completes at once.
                await Task.WhenAny(Task.WhenAll(_initializeCompletions.Select(t => t.Task)), Task.Delay(InitializaitionTimeout, token));
            }

            return Unit.Nothing;
        }
    }
}
