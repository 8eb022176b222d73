// Stand-in for the framework's view provider contract (BRITEVEX.Viper.Extensions.IViewProvider<TView>): a presenter's
// view, made when asked for (an untyped provider too); GetView makes it at once.
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Viper.Extensions
{
    public interface IViewProvider<TView> : IRawViewProvider
    {
        /// <summary>A new view, made over its scene; null when the token ended first.</summary>
        Task<TView> ResolveViewAsync(object parameters, CancellationToken cancellationToken, object tag = null);
    }

    public static class ViewProviderExtensions
    {
        /// <summary>A new view, made now.</summary>
        public static TView GetView<TView>(this IViewProvider<TView> provider) =>
            provider.ResolveViewAsync(null, CancellationToken.None).Result;
    }
}
