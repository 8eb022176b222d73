/*
 * Data-free parameters that select the view preloader and never count as empty.
 */
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters
{
    public class LevelRushRallyViewPreloaderParameters : ILoaderParameters
    {
        public bool IsEmpty => false;
    }
}
