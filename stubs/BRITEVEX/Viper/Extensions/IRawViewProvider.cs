// Stand-in for the framework's untyped view provider contract (BRITEVEX.Viper.Extensions.IRawViewProvider): whether the
// provider makes views of a type, and a view made without naming its type (every IViewProvider<TView> is one).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Viper.Extensions
{
    public interface IRawViewProvider
    {
        bool CanProvide(Type viewType);

        Task<object> ResolveRawViewAsync(object parameters, CancellationToken cancellationToken);
    }
}
