// Stand-in for the framework's loading flow parameters (BRITEVEX.Viper.Extensions.LoadingFlow.Common): what a loading
// flow loads (each loader's parameters, in order) and whether an overlay covers the screen meanwhile.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.Viper.Extensions.LoadingFlow.Common
{
    public class LoadingFlowParameters
    {
        private readonly List<ILoaderParameters> _loaderParameters = new List<ILoaderParameters>();

        public bool ShowOverlay { get; private set; }

        public IReadOnlyList<ILoaderParameters> LoaderParameters => _loaderParameters;

        public LoadingFlowParameters WithOverlay()
        {
            ShowOverlay = true;
            return this;
        }

        public LoadingFlowParameters WithLoaderParameters(ILoaderParameters parameters)
        {
            _loaderParameters.Add(parameters);
            return this;
        }

        public LoadingFlowParameters WithStaticAssets(string assetTag) =>
            WithLoaderParameters(new StaticAssetsLoaderParameters().WithAssetTag(assetTag));

        public LoadingFlowParameters WithPredicatePreloader(Func<Task<bool>> predicate) =>
            WithLoaderParameters(new PredicatePreloaderParameters(predicate));
    }
}
