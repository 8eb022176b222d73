/*
 * Registers the trophies main panel's presenters, interactor, view-data builder, date formatter
 * and appearance animator with an Autofac container builder.
 */
using Autofac;
using BRITEVEX.Trophies.MainPanel.Builder;
using BRITEVEX.Trophies.MainPanel.Interactor;
using BRITEVEX.Trophies.MainPanel.Presenter;
using BRITEVEX.Trophies.MainPanel.Utils;
using BRITEVEX.Trophies.MainPanel.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.Trophies.MainPanel.Bootstrapper
{
    public static class MainPanelConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesMainPanelPresenter>();
            // One registration, built with CreateView, serves all three view interfaces, and
            // InScopeOf binds its lifetime to the scope of TrophiesMainPanelPresenter.
            builder.Register(c => c.CreateView<TrophiesMainPanelView>())
                .As<ITrophiesMainPanelView>()
                .As<ITrophiesSelectorView>()
                .As<ITrophiesAppearanceView>()
                .InScopeOf(typeof(TrophiesMainPanelPresenter));

            builder.RegisterType<TrophiesMainPanelInteractor>()
                .As<ITrophiesMainPanelInteractor>();
            builder.RegisterType<TrophiesPanelViewDataBuilder>()
                .As<ITrophiesPanelViewDataBuilder>();

            // The description and tutorial presenters are registered only as their concrete types,
            // with no interface.
            builder.RegisterType<TrophiesDescriptionPresenter>();
            builder.RegisterType<TrophiesDateFormatter>()
                .As<ITrophiesDateFormatter>();

            builder.RegisterType<TrophiesAppearanceAnimator>()
                .As<ITrophiesAppearanceAnimator>();

            builder.RegisterType<TrophiesTutorialPresenter>();
        }
    }
}
