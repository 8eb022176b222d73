/*
 * Registers the triggers screen types with Autofac in two parts. ConfigureModule adds the scroll
 * builder. ConfigureBuilder adds the presenters, their interactors, the triggers view factory and
 * the view types. Presenters and views are registered as concrete types for direct resolution,
 * while the interactors and the triggers view are exposed through their interfaces.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.XHunt.Triggers.Interactor;
using BRITEVEX.XHunt.Triggers.Presenter;
using BRITEVEX.XHunt.Triggers.View;
using BRITEVEX.XHunt.Triggers.View.Utils;

namespace BRITEVEX.XHunt.Triggers.Bootstrapper
{
    public static class XHuntTriggersConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntTriggersScrollBuilder>().As<IXHuntTriggersScrollBuilder>();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntTriggersBottomPanelPresenter>();
            builder.RegisterType<XHuntTriggersPresenter>();
            builder.RegisterType<XHuntTriggersPopupPresenter>();
            builder.RegisterType<XHuntTriggersLoadingPresenter>();
            builder.RegisterType<XHuntTriggersScrollPresenter>();

            builder.RegisterType<XHuntTriggersScrollInteractor>().As<IXHuntTriggersScrollInteractor>();
            builder.RegisterType<XHuntTriggersInteractor>().As<IXHuntTriggersInteractor>();
            builder.RegisterType<XHuntTriggersBottomInteractor>().As<IXHuntTriggersBottomInteractor>();
            builder.RegisterType<XHuntTriggersLoadingInteractor>().As<IXHuntTriggersLoadingInteractor>();

            // IXHuntTriggersView is built through ViewUtilities.CreateView and bound with
            // InScopeOf to the popup presenter type, rather than resolved as a plain type.
            builder.Register(c => ViewUtilities.CreateView<XHuntTriggersView>(c))
                .As<IXHuntTriggersView>()
                .InScopeOf(typeof(XHuntTriggersPopupPresenter));

            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntTriggersView>();
            builder.RegisterType<XHuntTriggersBottomPanelView>();
            builder.RegisterType<XHuntTriggersScrollView>();
            // With ExternallyOwned the container does not dispose scroll item views; their
            // lifetime rests with whoever creates them.
            builder.RegisterType<XHuntTriggersScrollItemView>().ExternallyOwned();
        }
    }
}
