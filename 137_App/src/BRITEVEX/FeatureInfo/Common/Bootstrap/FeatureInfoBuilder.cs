using Autofac;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.FeatureInfo.Common.Storage;
using BRITEVEX.FeatureInfo.FeatureInfoLoading.Bootstrap;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Bootstrap;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
    /// <summary>
    /// Builds a feature info presentation on the game thread, in its own scope below the caller's: its loading and main
    /// presenters share one storage of pages, content and video, and the popup is the skin of the feature info's id (the
    /// default skin when no skin has that id).
    /// </summary>
    public class FeatureInfoBuilder : IFeatureInfoBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IFeatureInfoSkinBuilderProvider _skinBuilderProvider;

        public FeatureInfoBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment, IFeatureInfoSkinBuilderProvider skinBuilderProvider)
        {
            _parentScope = parentScope;
            _threadEnvironment = threadEnvironment;
            _skinBuilderProvider = skinBuilderProvider;
        }

        public PresentationRoot Build(IFeatureInfoContext context)
        {
            return new PresentationBuilder(_parentScope, _threadEnvironment.TaskScheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<FeatureInfoRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IFeatureInfoContext context)
        {
            builder.RegisterInstance(context).As<IFeatureInfoContext>().ExternallyOwned();
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<FeatureInfoStorage>()
                .As<IPaginatorStorage>().As<IContentStorage>().As<IVideoContentStorage>()
                .InstancePerMatchingLifetimeScope(typeof(FeatureInfoRootPresenter));
            builder.RegisterType<FeatureInfoRootPresenter>();

            FeatureInfoLoadingConfiguration.ConfigureBuilder(builder);
            FeatureInfoConfiguration.ConfigureBuilder(builder);
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            _skinBuilderProvider.GetSkinBuilder(context.FeatureInfoId).Register(builder, typeof(FeatureInfoPresenter));
        }
    }
}
