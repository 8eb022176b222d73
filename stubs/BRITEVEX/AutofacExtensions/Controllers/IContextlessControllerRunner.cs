// Stand-in for the framework's contextless controller runner (BRITEVEX.AutofacExtensions.Controllers.IContextlessControllerRunner):
// runs a controller with a result under a parent without handing it a view context (its setup gives it one) and gives its
// result. The controller runner (ControllerRunner) is it.
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public interface IContextlessControllerRunner
    {
        /// <summary>A run that the token or the parent's end cuts short gives the default result.</summary>
        Task<TResult> Run<TController, TResult>(IControllerBase parent, Action<TController> setup, object parameter,
            CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>Runs the controller with the parameter (set up by setup, on the view context given, else the parent's);
        /// a run cut short throws OperationCanceledException instead of giving the default result.</summary>
        Task<TResult> RunUnsafe<TController, TParam, TResult>(IControllerBase parent, TParam parameter, Action<TController> setup = null,
            SF.Common.UI.IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>;

        /// <summary>The same, with the parameter as an object.</summary>
        Task<TResult> RunUnsafe<TController, TResult>(IControllerBase parent, Action<TController> setup, object parameter,
            CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>;
    }
}
