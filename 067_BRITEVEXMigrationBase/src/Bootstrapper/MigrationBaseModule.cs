/*
 * Registers the migration services with an Autofac container builder: implementations of the
 * migration and intro-check commands that do no work, the extender, and the event-bus binder and
 * command. Only the binder is registered as a single instance; the other registrations keep
 * Autofac's default lifetime, so each resolve creates a new object.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Migration.Base.Command;
using BRITEVEX.Migration.Base.Extender;
using BRITEVEX.Migration.Base.EventBus;

namespace BRITEVEX.Migration.Base.Bootstrapper
{
    public class MigrationBaseModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterMigrationCommandStubs(builder);
            
            builder.RegisterType<MigrationExtender>();

            // One shared binder is registered both as the bus binder interface and as itself, so
            // both lookups return the same instance.
            builder.RegisterType<MigrationCommandBinder>().As<global::EventBus.Extensions.Commands.IEventBusCommandsBinder>().AsSelf().SingleInstance();
            builder.RegisterType<MigrationEventBusCommand>().As<global::EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();
        }

        private void RegisterMigrationCommandStubs(ContainerBuilder builder)
        {
            builder.RegisterType<MigrationStubCommand>().As<IMigrationCommand>();
            builder.RegisterType<CheckMigrationIntroStubCommand>().As<ICheckMigrationIntroCommand>();
        }
    }
}
