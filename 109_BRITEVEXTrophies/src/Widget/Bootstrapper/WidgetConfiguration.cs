/*
 * Registers the widget presenters, interactors and view with Autofac. ITrophiesWidgetView is not
 * built by constructor injection. It is produced through CreateView and limited by InScopeOf to
 * the TrophiesWidgetPresenter type.
 */
namespace BRITEVEX.Trophies.Widget.Bootstrapper
{
    using Autofac;
    using Viper.Extensions;
    using Presenter;
    using View;
    using Interactor;
    using Trophies.Widget.Bootstrapper;

    public static class WidgetConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesWidgetPresenter>();
            builder.RegisterType<TrophiesWidgetRegistrationPresenter>();

            // The factory lambda builds the view with CreateView each time this registration is
            // used within the limits set by InScopeOf.
            builder.Register(c => c.CreateView<TrophiesWidgetView>()).As<ITrophiesWidgetView>()
                .InScopeOf(typeof(TrophiesWidgetPresenter));

            builder.RegisterType<TrophiesWidgetRegistrationInteractor>().As<ITrophiesWidgetRegistrationInteractor>();
            builder.RegisterType<TrophiesWidgetView>();
            builder.RegisterType<TrophiesWidgetInteractor>().As<ITrophiesWidgetInteractor>();
        }

    }
}
