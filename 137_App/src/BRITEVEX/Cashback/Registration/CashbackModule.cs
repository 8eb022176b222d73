using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Cashback.API;
using BRITEVEX.Cashback.API.Command;
using BRITEVEX.Cashback.CashbackInSlot.Controller;
using BRITEVEX.Cashback.CashbackInSlot.View;
using BRITEVEX.Cashback.Command;
using BRITEVEX.Cashback.Communication;
using BRITEVEX.Cashback.Controller;
using BRITEVEX.Cashback.Service;
using BRITEVEX.Orchestrator.Registration;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Cashback.Registration
{
    /// <summary>
    /// The cashback feature (038, 039): its server calls, data and push services for the signed-in session, the in-slot
    /// panel with its controller and slot link, the feature's starter and root controller, and its command on the bus
    /// with the proxy that asks it.
    /// </summary>
    public class CashbackModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CashbackApi>().As<ICashbackApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CashbackDataService>().As<ICashbackDataService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CashbackStatusService>().As<ICashbackStatusService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CashbackSlotCommunication>();

            builder.RegisterType<CashbackModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<CashbackRootController>().ExternallyOwned();
            builder.RegisterType<CashbackInSlotController>().ExternallyOwned();
            builder.RegisterType<CashbackInSlotPanel>().ExternallyOwned();

            builder.RegisterType<GetCashbackModelCommand>().AsSelf();
            builder.RegisterType<CashbackCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<GetCashbackModelCommandProxy>().AsSelf();
        }
    }
}
