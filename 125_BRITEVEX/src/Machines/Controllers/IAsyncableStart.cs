using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Machines.Controllers
{
    /// <summary>
    /// Discribes controller that supports async starts
    /// </summary>
    /// <remarks> Controller that implements this interface CAN NOT be used in ControllerCompositeBase or it's derivative classes!</remarks>
    public interface IAsyncableStart
    {
        /// <summary>
        /// Async start of controller
        /// </summary>
        /// <param name="token">Stop token. Signals to dispose any running async operation</param>
        Task<Unit> OnStartAsync(CancellationToken token);
    }
}
