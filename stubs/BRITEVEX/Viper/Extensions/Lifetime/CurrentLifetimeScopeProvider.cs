// Stand-in for the framework's scope provider (BRITEVEX.Viper.Extensions.Lifetime.CurrentLifetimeScopeProvider): the
// lifetime scope it is resolved in, which the container hands it.
using Autofac;

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public class CurrentLifetimeScopeProvider : ICurrentLifetimeScopeProvider
    {
        public CurrentLifetimeScopeProvider(ILifetimeScope scope)
        {
            CurrentScope = scope;
        }

        public IComponentContext CurrentScope { get; }
    }
}
