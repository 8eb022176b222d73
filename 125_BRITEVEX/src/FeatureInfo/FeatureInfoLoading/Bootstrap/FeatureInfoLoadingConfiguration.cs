/*
 * Registers the loading step's key provider, asset-loading interactor and presenter with an
 * Autofac builder. The presenter can then be resolved with its interactor, and the interactor with
 * its key provider, as constructor dependencies.
 */
using Autofac;

using BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor;
using BRITEVEX.FeatureInfo.FeatureInfoLoading.Presenter;

namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Bootstrap
{
    public static class FeatureInfoLoadingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder
                .RegisterType<FeatureInfoAssetKeyProvider>()
                .As<IFeatureInfoAssetKeyProvider>();

            builder
                .RegisterType<FeatureInfoAssetsLoadingInteractor>()
                .As<IFeatureInfoAssetsLoadingInteractor>();

            builder
                .RegisterType<FeatureInfoLoadingPresenter>();
        }
    }
}
