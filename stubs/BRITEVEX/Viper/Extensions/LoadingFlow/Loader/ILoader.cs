// Stand-in for the framework's loading flow loader contract (BRITEVEX.Viper.Extensions.LoadingFlow.Loader.ILoader): a
// loader takes the parameters it can load and tells whether the load succeeded.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.Viper.Extensions.LoadingFlow.Loader
{
    public interface ILoader
    {
        bool CanLoad(ILoaderParameters parameters);

        Task<bool> Load(ILoaderParameters parameters, CancellationToken token);
    }
}
