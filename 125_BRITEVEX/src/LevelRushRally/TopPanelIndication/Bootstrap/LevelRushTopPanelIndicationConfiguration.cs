/*
 * Holds the Autofac registrations for the top panel indication. ConfigureFeature exposes the
 * feature builder to the outer container, and ConfigureTopPanelIndication fills the builder's
 * container with its presenters, interactors, view model builder, storage and selector.
 */
using Autofac;
using BRITEVEX.LevelRushRally.TopPanelIndication.Interactor;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Builder;
using BRITEVEX.LevelRushRally.TopPanelIndication.Storage;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Bootstrap
{
    #region Configuration
    public static class LevelRushTopPanelIndicationConfiguration
    {
        public static void ConfigureFeature(string scopeName, ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushTopPanelIndicationBuilder>()
                .As<ILevelRushTopPanelIndicationBuilder>()
                .SingleInstance();
        }

        public static void ConfigureTopPanelIndication(ContainerBuilder builder)
        {
            // Registered without a lifetime, so Autofac creates a new instance on each resolve;
            // the interactors and view model builder below follow the same default.
            builder.RegisterType<LevelRushRallyPromotionsPresenter>();
            builder.RegisterType<LevelRushRallyTopPanelIndicationPresenter>();

            builder.RegisterType<LevelRushRallyTopPanelViewModelBuilder>()
                .As<ILevelRushRallyTopPanelViewModelBuilder>();

            builder.RegisterType<LevelRushRallyPromotionsInteractor>()
                .As<ILevelRushRallyPromotionsInteractor>();

            builder.RegisterType<LevelRushRallyTopPanelIndicationInteractor>()
                .As<ILevelRushRallyTopPanelIndicationInteractor>();

            // A single instance means the animation-shown flag written by the promotions
            // interactor is the same one the view model builder reads.
            builder.RegisterType<LevelRushRallyTopPanelIndicationStorage>()
                .As<ILevelRushRallyTopPanelIndicationStorage>()
                .SingleInstance();

            // AsSelf also allows resolving the concrete selector type, and both registrations
            // share the one instance.
            builder.RegisterType<LevelRushRallyIndicationSelector>()
                .As<ILevelRushRallyIndicationSelector>()
                .AsSelf()
                .SingleInstance();
        }
    }
    #endregion
}
