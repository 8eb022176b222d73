// Stand-in for the framework's loading flow parameters contract (BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters):
// what one loader of a loading flow is asked to load; empty parameters ask for nothing.
namespace BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters
{
    public interface ILoaderParameters
    {
        bool IsEmpty { get; }
    }
}
