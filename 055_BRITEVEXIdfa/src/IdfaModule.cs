/*
 * Registers the IDFA parts in Autofac. It wraps the keyed IIdService registration with the IDFA
 * decorator as a singleton, and exposes the popup command to the event bus, with a new instance on
 * each resolve. IdfaServiceStub is added as the fallback IIdfaService when no other registration
 * exists. The popup is externally owned, so whoever resolves it must dispose it.
 */
using Autofac;
using SF.Common.Env;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Idfa.Service;
using BRITEVEX.Idfa.Command.Binder;
using BRITEVEX.Idfa.Command;
using BRITEVEX.Idfa.Settings;
using BRITEVEX.Idfa.View;

namespace BRITEVEX.Idfa
{
    public class IdfaModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterDecorator<IIdService>((c, inner) => new IdServiceWithIdfaDecorator(inner, c.Resolve<IIdfaService>()), "IdServiceWithNetworkDecorator")
                .SingleInstance();

            builder.RegisterType<IdfaPopupCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();
            builder.RegisterType<IdfaServiceStub>().As<IIdfaService>().IfNotRegistered(typeof(IIdfaService)).SingleInstance();

            builder.RegisterType<IdfaCommandBinder>().As<EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<IdfaApplicationSettings>().As<IIdfaApplicationSettings>().SingleInstance();

            builder.RegisterType<IdfaPopup>().ExternallyOwned();
        }
    }
}
