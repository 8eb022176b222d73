/*
 * Registers the shared Trophies services with the Autofac builder and gives each one a lifetime.
 * Storages and the bundle cache are bound to the lifetime scope tagged "Authenticated", so one
 * instance is shared inside that scope. The activity interactor, the message stub storage and the
 * command binder are single instances for the whole container, and the other registrations get a
 * new instance per resolve. The method only adds registrations, so it has to run before the
 * container is built.
 */
using SF.Common.UI.EventFilter;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Command.Binder;
using BRITEVEX.Trophies.Common.Storage;
using BRITEVEX.Trophies.Notifications.Interactor;
using BRITEVEX.Trophies.Reward.Service;
namespace BRITEVEX.Trophies.Root.Bootstrapper
{
    using Autofac;
    using Viper.Extensions;
    using Presenter;
    using View;
    using Common.Cache;
    using Common.Service;
    using EventBus.Extensions;
    using EventBus.Extensions.Commands;
    using EventBusExtensions.Commands;
    using EventBusExtensions.Parameters;
    using FeatureInfo.Bootstrapper;
    using MainPanel.Builder;
    using MainPanel.Interactor;
    using MainPanel.Utils;
    using Notifications.Model;
    using Promotions.Presenter;
    using Promotions.Interactor;
    using Promotions.View;
    using Reward.Presenter;
    using Reward.Service;
    using Services.Bootstrapper;
    using Widget.Bootstrapper;
    using Games.API;

    public static class SharedConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // Autofac cannot resolve this outside a scope tagged "Authenticated" or one of its
            // descendants, because no matching scope exists there.
            builder.RegisterType<TrophiesBundleServiceCache>().As<ITrophiesBundleServiceCache>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<TrophiesMachineActivityInteractor>().As<ITrophiesMachineActivityInteractor>().SingleInstance();

            builder.RegisterType<TrophiesMessagesStubStorage>().SingleInstance();

            // No lifetime is given, so Autofac's default applies and each resolve creates a new
            // TrophiesService.
            builder.RegisterType<TrophiesService>().As<ITrophiesService>();

            // These four storages share the "Authenticated" scope, so components resolved in it
            // see the same state. For example, both widget interactors read and write one
            // ITrophiesMachineInfoStorage.
            builder.RegisterType<TrophiesStateStorage>().As<ITrophiesStateStorage>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TrophiesMachineInfoStorage>().As<ITrophiesMachineInfoStorage>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TrophiesTutorialStorage>().As<ITrophiesTutorialStorage>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TrophiesPromoStorage>().As<ITrophiesPromoStorage>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<EventFilterSubscriber>().As<IEventFilterSubscriber>();
            builder.RegisterType<EventFilterSubscriptionFactory>().As<IEventFilterSubscriptionFactory>();

            builder.RegisterType<SF.Common.Time.DelayWrapper>().As<SF.Common.Time.IDelayWrapper>();

            builder.RegisterType<TrophiesSelectionAnimator>().As<ITrophiesSelectionAnimator>();

            // The one binder instance is exposed both as IEventBusCommandsBinder and as its
            // concrete type, so both lookups return the same object.
            builder.RegisterType<TrophiesCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance().AsSelf();

            // Because it is also registered as IEventBusCommand, anything that resolves
            // IEnumerable<IEventBusCommand> receives this command with the others.
            builder.RegisterType<GetTrophiesMachinesEvenBusCommand>().As<IEventBusCommand>().AsSelf();
        }
    }
}
