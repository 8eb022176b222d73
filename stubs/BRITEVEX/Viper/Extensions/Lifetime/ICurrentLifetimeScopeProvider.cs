// Stand-in for the framework's scope contract (BRITEVEX.Viper.Extensions.Lifetime.ICurrentLifetimeScopeProvider): the
// lifetime scope the asker was made in (view providers make their views there).
using Autofac;

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public interface ICurrentLifetimeScopeProvider
    {
        IComponentContext CurrentScope { get; }
    }
}
