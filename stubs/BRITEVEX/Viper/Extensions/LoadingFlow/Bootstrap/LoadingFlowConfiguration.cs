// Stand-in for the framework's loading flow registrations (BRITEVEX.Viper.Extensions.LoadingFlow.Bootstrap): the loading
// flow presenter and the framework's own loaders: static assets (remote asset bundles by tag, IRemoteAssetsHandler),
// dynamic assets (the dynamic assets' cache brought up to date for the keys) and a caller's predicate.
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;
using BRITEVEX.Viper.Extensions.LoadingFlow.Presenter;

namespace BRITEVEX.Viper.Extensions.LoadingFlow.Bootstrap
{
    public static class LoadingFlowConfiguration
    {
        public static void ConfigureBuilder(this ContainerBuilder builder)
        {
            builder.RegisterType<LoadingFlowPresenter>();
            builder.RegisterType<StaticAssetsLoader>().As<ILoader>();
            builder.RegisterType<DynamicAssetsLoader>().As<ILoader>();
            builder.RegisterType<PredicatePreloader>().As<ILoader>();
        }

        private sealed class StaticAssetsLoader : ILoader
        {
            private readonly IRemoteAssetsHandler _assetsHandler;

            public StaticAssetsLoader(IRemoteAssetsHandler assetsHandler)
            {
                _assetsHandler = assetsHandler;
            }

            public bool CanLoad(ILoaderParameters parameters) => parameters is StaticAssetsLoaderParameters;

            public async Task<bool> Load(ILoaderParameters parameters, CancellationToken token)
            {
                foreach (var tag in ((StaticAssetsLoaderParameters)parameters).AssetTags)
                    if (!await _assetsHandler.RequestAndWait(tag, token))
                        return false;
                return true;
            }
        }

        private sealed class DynamicAssetsLoader : ILoader
        {
            private readonly IDynamicAssetsService _assetsService;

            public DynamicAssetsLoader(IDynamicAssetsService assetsService)
            {
                _assetsService = assetsService;
            }

            public bool CanLoad(ILoaderParameters parameters) => parameters is DynamicAssetsLoaderParameters;

            public async Task<bool> Load(ILoaderParameters parameters, CancellationToken token)
            {
                await _assetsService.UpdateAssetsCacheIfNeeded(((DynamicAssetsLoaderParameters)parameters).AssetKeys.ToArray());
                return !token.IsCancellationRequested;
            }
        }

        private sealed class PredicatePreloader : ILoader
        {
            public bool CanLoad(ILoaderParameters parameters) => parameters is PredicatePreloaderParameters;

            public Task<bool> Load(ILoaderParameters parameters, CancellationToken token) =>
                ((PredicatePreloaderParameters)parameters).Predicate();
        }
    }
}
