using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Utils;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    /// <summary>
    /// Expected order: Init, then Load, then BuildResult.
    /// </summary>
    public interface IPreloaderStrategy<TResult>
    {
        /// <summary>
        /// The stop token given here covers the strategy's lifetime. Load and BuildResult also get
        /// their own token.
        /// </summary>
        void Init(IViewContext viewContext, CancellationToken stopToken);
        /// <summary>
        /// Call this method to load all the resources
        /// </summary>
        void Load([NotNull] System.IProgress<float> progress, CancellationToken stopToken);

        /// <summary>
        /// Returns preloader result. It should contain all the information needed for main phase
        /// </summary>
        Task<MachinesRequestResult<TResult>> BuildResult(CancellationToken stopToken);
    }
}
