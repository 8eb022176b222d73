// Stand-in for the framework's controller runner contract (BRITEVEX.AutofacExtensions.Controllers.IControllerRunner):
// runs a controller with a result under a parent and gives its result.
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public interface IControllerRunner
    {
        /// <summary>
        /// Builds the controller with the argument, on the view context (else the parent's), adds it under the parent
        /// and waits for its result (on the locked context when the caller names one and no view context); it is
        /// removed when it completes. A run that the token or the parent's end cuts
        /// short gives the default result.
        /// </summary>
        Task<TResult> Run<TController, TParam, TResult>(ControllerBase parent, TParam parameter, IViewContext viewContext = null,
            CancellationToken cancellationToken = default(CancellationToken), IViewContext lockedContext = null)
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>The same with the action setting the controller up before it starts; on the view context given, else on
        /// the locked context, else the parent's.</summary>
        Task<TResult> Run<TController, TParam, TResult>(ControllerBase parent, TParam parameter, System.Action<TController> setup,
            IViewContext lockedContext, IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>The same, the controller set up by the action before it starts.</summary>
        /// <summary>As Run with a parent named by its contract.</summary>
        Task<TResult> Run<TController, TParam, TResult>(IControllerBase parent, TParam parameter, System.Action<TController> setup,
            IViewContext lockedContext, IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>;

        Task<TResult> Run<TController, TResult>(ControllerBase parent, System.Action<TController> setup = null, object parameter = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>;

        Task<TResult> Run<TController, TResult>(IControllerBase parent, System.Action<TController> setup, object parameter = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>;
    }
}
