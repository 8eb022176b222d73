// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.ICurrentLifetimeScopeProvider is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public partial interface ICurrentLifetimeScopeProvider
    {
        global::Autofac.IComponentContext CurrentScope { get; set; }
    }
}
