// Stand-in for the framework's command factory (BRITEVEX.AutofacExtensions.Factories): a command is resolved
// from the lifetime scope the factory was resolved in, so it gets that scope's services (e.g. a session's).
using Autofac;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public class CommandFactory : ICommandFactory
    {
        private ILifetimeScope _scope;

        public CommandFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public T Get<T>() => _scope.Resolve<T>();

        public ICommandFactory WithScope(ILifetimeScope scope)
        {
            _scope = scope;
            return this;
        }
    }

    public class CommandFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CommandFactory>().AsSelf().As<ICommandFactory>().InstancePerLifetimeScope();
        }
    }
}
