// Stand-in for the framework's controller runner (BRITEVEX.AutofacExtensions.Controllers.ControllerRunner): controllers
// are made by the controller factory of the scope the runner was resolved in and run as ControllerExtensions runs a child
// (none under a disposed parent).
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public class ControllerRunner : IControllerRunner, IContextlessControllerRunner
    {
        private readonly IControllerFactory _controllerFactory;

        public ControllerRunner(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public async Task<TResult> Run<TController, TParam, TResult>(ControllerBase parent, TParam parameter, IViewContext viewContext = null,
            CancellationToken cancellationToken = default(CancellationToken), IViewContext lockedContext = null)
            where TController : ControllerWithResultBase<TResult>
        {
            var result = await Create<TController, TParam, TResult>(parent, parameter, null, viewContext ?? lockedContext, cancellationToken);
            return result.IsCompleted ? result.Value : default(TResult);
        }

        public async Task<TResult> Run<TController, TParam, TResult>(ControllerBase parent, TParam parameter, System.Action<TController> setup,
            IViewContext lockedContext, IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            var result = await Create<TController, TParam, TResult>(parent, parameter, setup, viewContext ?? lockedContext, cancellationToken);
            return result.IsCompleted ? result.Value : default(TResult);
        }

        /// <summary>As Run with a parent named by its contract (every controller here is a ControllerBase).</summary>
        public Task<TResult> Run<TController, TParam, TResult>(IControllerBase parent, TParam parameter, System.Action<TController> setup,
            IViewContext lockedContext, IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return Run<TController, TParam, TResult>((ControllerBase)parent, parameter, setup, lockedContext, viewContext, cancellationToken);
        }

        public async Task<TResult> Run<TController, TResult>(ControllerBase parent, System.Action<TController> setup = null, object parameter = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            var result = await _controllerFactory.CreateAndAddController<TController, TResult>(parent, null, setup, parameter, viewContext,
                cancellationToken);
            return result.IsCompleted ? result.Value : default(TResult);
        }

        public Task<TResult> Run<TController, TResult>(IControllerBase parent, System.Action<TController> setup, object parameter = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return Run<TController, TResult>((ControllerBase)parent, setup, parameter, viewContext, cancellationToken);
        }

        /// <summary>Contextless: no view context is handed over here (the setup gives the controller its own).</summary>
        public Task<TResult> Run<TController, TResult>(IControllerBase parent, System.Action<TController> setup, object parameter,
            CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return Run<TController, TResult>((ControllerBase)parent, setup, parameter, null, cancellationToken);
        }

        public Task<TResult> RunUnsafe<TController, TParam, TResult>(IControllerBase parent, TParam parameter, System.Action<TController> setup = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return Unsafe(Create<TController, TParam, TResult>((ControllerBase)parent, parameter, setup, viewContext, cancellationToken));
        }

        /// <summary>
        /// A typed parameter goes to the controller's constructor as a TParam (125's level map hands a milestone with its
        /// rewards to a controller that asks for the milestone's base type), as well as under its own type.
        /// </summary>
        private Task<Core.OperationResult<TResult>> Create<TController, TParam, TResult>(ControllerBase parent, TParam parameter,
            System.Action<TController> setup, IViewContext viewContext, CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult> =>
            parent.CreateAndAddController<TController, TParam, TResult>(_controllerFactory, null, parameter, setup,
                factory => factory.CreateEx<TController, TParam>(parameter), viewContext, cancellationToken);

        public Task<TResult> RunUnsafe<TController, TResult>(IControllerBase parent, System.Action<TController> setup, object parameter,
            CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return Unsafe(_controllerFactory.CreateAndAddController<TController, TResult>((ControllerBase)parent, null, setup, parameter,
                null, cancellationToken));
        }

        private static async Task<TResult> Unsafe<TResult>(Task<Core.OperationResult<TResult>> run)
        {
            var result = await run;
            if (!result.IsCompleted)
                throw new System.OperationCanceledException();
            return result.Value;
        }
    }

    public class ControllerRunnerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ControllerRunner>().As<IControllerRunner>().As<IContextlessControllerRunner>().InstancePerLifetimeScope();
        }
    }
}
