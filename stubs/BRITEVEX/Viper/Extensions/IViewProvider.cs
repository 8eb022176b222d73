// Stand-in for the framework's view provider contract (BRITEVEX.Viper.Extensions.IViewProvider<TView>): a presenter's
// view, made when asked for.
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Viper.Extensions
{
    public interface IViewProvider<TView>
    {
        /// <summary>A new view, made over its scene; null when the token ended first.</summary>
        Task<TView> ResolveViewAsync(object parameters, CancellationToken cancellationToken, object tag = null);
    }
}
