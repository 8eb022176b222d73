/*
 * Registers the feature-info types with Autofac. ConfigureModule adds the view and the skin
 * builder, and ConfigureBuilder adds the router and its interactor, so each set goes into
 * whichever container builder is passed in.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Bootstrapper
{
    using Autofac;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.View;

    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Builder;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Interactor;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Router;
    using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;

    public static class ElevatorFeatureInfoConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // With ExternallyOwned, Autofac does not dispose the view when its lifetime scope
            // ends.
            builder.RegisterType<ElevatorFeatureInfoView>().ExternallyOwned();

            builder.RegisterType<ElevatorFeatureInfoSkinBuilder>().As<IFeatureInfoSkinBuilder>();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // The router is registered by its concrete type, while the interactor is resolved
            // through its interface.
            builder.RegisterType<ElevatorMiniGameInfoRouter>();

            builder.RegisterType<ElevatorMiniGameInfoInteractor>()
                .As<IElevatorMiniGameInfoInteractor>();
        }
    }
}
