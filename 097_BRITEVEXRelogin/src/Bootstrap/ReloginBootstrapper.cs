/*
 * Registers the relogin module's types with Autofac and picks a lifetime for each. ReloginNotifier
 * has no lifetime call, so Autofac's default applies and each resolution gets a new instance.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Relogin.API.Settings;
using BRITEVEX.Relogin.Command;
using BRITEVEX.Relogin.Command.Binder;
using BRITEVEX.Relogin.Model;

namespace BRITEVEX.Relogin.Bootstrap
{
    public class ReloginBootstrapper : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // One instance is built per lifetime scope tagged "Authenticated". Resolving it from a
            // scope with no such tag in its ancestry throws.
            builder
                .RegisterType<AutoLoginSettings>()
                .As<IAutoLoginSettings>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            
            builder
                .RegisterType<ReloginCommand>()
                .As<IEventBusCommand>()
                .AsSelf();
            
            builder
                .RegisterType<ReloginCommandBinder>()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();
            
            // A single shared instance, so the in-progress and skip flags that executors read and
            // write are the same object for every consumer.
            builder
                .RegisterType<ReloginExecutorSettings>()
                .AsSelf()
                .SingleInstance();
            
            builder
                .RegisterType<ReloginNotifier>();
        }
    }
}
