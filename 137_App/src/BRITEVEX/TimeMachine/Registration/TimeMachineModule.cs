using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.TimeMachine.Controller;
using BRITEVEX.TimeMachine.ServerApi;
using BRITEVEX.TimeMachine.Service;
using BRITEVEX.TimeMachine.Timer;
using BRITEVEX.TimeMachine.Timer.Contracts;
using BRITEVEX.TimeMachine.UI;

namespace BRITEVEX.TimeMachine.Registration
{
    /// <summary>
    /// The time machine feature's module, which 125's ModulesRegistratorCommand names and no part holds: the server
    /// calls and service for the signed-in session, each machine's state provider with its own timer (made by the
    /// provider's factory), the popup, and the starter of the controller that serves the slots' "BRITEVEX.TimeMachine"
    /// events.
    /// </summary>
    public class TimeMachineModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TimeMachineApi>().As<ITimeMachineApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TimeMachineService>().As<ITimeMachineService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<Ticker>().As<ITicker>();
            builder.RegisterType<TimeMachineTimer>().As<ITimeMachineTimer>();
            builder.RegisterType<TimeMachineStateProvider>().ExternallyOwned();
            builder.RegisterType<TimeMachineModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<TimeMachineController>().ExternallyOwned();
            builder.RegisterType<TimeMachinePopup>().ExternallyOwned();
        }
    }
}
