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
    }
}
