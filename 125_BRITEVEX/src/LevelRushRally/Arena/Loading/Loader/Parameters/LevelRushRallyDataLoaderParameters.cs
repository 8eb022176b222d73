/*
 * Data-free parameters that select the challenge data loader and never count as empty.
 */
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters
{
    public class LevelRushRallyDataLoaderParameters : ILoaderParameters
    {
        public bool IsEmpty => false;
    }
}
