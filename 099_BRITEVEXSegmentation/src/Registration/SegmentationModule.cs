/*
 * Registers the segmentation types with the Autofac container. All but FeaturesStorage use the
 * default registration, a new instance per resolve.
 */
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Api;
using BRITEVEX.Segmentation.Service;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Segmentation.Settings;
using BRITEVEX.Segmentation.Commands;
using BRITEVEX.Segmentation;
using BRITEVEX.Segmentation.API.Commands;

namespace BRITEVEX.Segmentation.Registration
{
    public class SegmentationModule : IModuleBootstrapper
    {
        public void Register(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<GameFeaturesDataBuilder>()
                .As<IGameFeatureDataBuilder>();

            builder.RegisterType<GameFeatureApi>()
                .As<IGameFeatureApi>();
            builder.RegisterType<FeaturesService>()
                .As<IFeaturesService>();

            // One FeaturesStorage is shared per lifetime scope tagged "Authenticated" and is
            // exposed as itself and as IFeatureProvider. Inside that scope both resolve to the
            // same instance and profile, and resolving outside such a scope fails.
            builder.RegisterType<FeaturesStorage>().AsSelf().As<IFeatureProvider>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<GetSegmentIdsCommand>().As<IGetSegmentIdsCommand>();
            builder.RegisterType<SaveGameFeaturesCommand>();
            builder.RegisterType<UpdateSpecificFeaturesCommand>().As<IUpdateSpecificFeaturesCommand>();
            builder.RegisterType<SegmentationSettings>();
        }
    }
}
