/*
 * Registers the trophy notification types with an Autofac builder. The notifications service, the
 * received interactor and the storage are single shared instances, the two presenters are plain
 * registrations resolved anew each time, and the receiving popup is built through CreateView on
 * every resolve.
 */
using Autofac;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Notifications.Interactor;
using BRITEVEX.Trophies.Notifications.Presenter;
using BRITEVEX.Trophies.Notifications.Strorage;
using BRITEVEX.Trophies.Notifications.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.Trophies.Notifications.Bootstrap
{
    public class TrophiesReceivedConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesNotificationsService>()
                .As<ITrophiesNotificationsService>()
                .SingleInstance();

            // Because the interactor is a single instance, its constructor subscribes to the
            // notifications service only once for the life of the container.
            builder.RegisterType<TrophiesReceivedInteractor>()
                .As<ITrophiesReceivedInteractor>()
                .SingleInstance();

            builder.RegisterType<TrophiesReceivedListenerPresenter>();

            builder.RegisterType<TrophiesReceivedPopupPresenter>();

            builder.RegisterType<TrophiesReceivedStorage>().As<ITrophiesReceivedStorage>().SingleInstance();

            builder.Register(scope => scope.CreateView<TrophiesReceivingPopup>()).As<ITrophiesReceivingPopup>();
        }
    }
}
