/*
 * Registers the notification part of monitoring in Autofac. The service and the interactor are
 * single instances, so the interactor's constructor subscribes to notifications once per
 * container, while the presenter gets a new instance on each resolve.
 */
using Autofac;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Interactor;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Presenter;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Service;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Bootstrapper
{
    public static class WhammyMinigameNotificationConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameNotificationService>()
                .As<IWhammyMinigameNotificationService>()
                .SingleInstance();

            builder.RegisterType<WhammyMinigameReceivedListenerPresenter>();

            builder.RegisterType<WhammyMinigameReceivedListenerInteractor>()
                .As<IWhammyMinigameReceivedListenerInteractor>()
                .SingleInstance();
        }
    }
}
