using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Mobile.Relogin.Controller
{
    /// <summary>
    /// Starts the platform's session monitor (075 registers it as MobileSessionMonitorController, owned by whoever makes
    /// it) in each signed-in session, under the modules orchestrator, which stops and disposes it when the session ends.
    /// </summary>
    public class SessionMonitorStarter : FeatureModuleStarterBase
    {
        public SessionMonitorStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "SessionMonitor";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<MobileSessionMonitorController>().WithContext(viewContext).Build();
        }
    }

    public class SessionMonitorStarterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SessionMonitorStarter>().As<IFeatureModuleStartable>().SingleInstance();
        }
    }
}
