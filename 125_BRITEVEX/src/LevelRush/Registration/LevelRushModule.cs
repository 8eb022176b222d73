/*
 * Registers the Level Rush controllers, commands, services, builders, presenter and views with an
 * Autofac container. Types registered without a lifetime call get a new instance on each resolve.
 * Types marked ExternallyOwned are never disposed by the container, so their owner must release
 * them. The API, the service and the notification service get one shared instance per lifetime
 * scope tagged Authenticated, so they can be resolved only inside such a scope.
 */
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.LevelRush.Controller;
using BRITEVEX.LevelRush.Presenter;
using BRITEVEX.LevelRush.Trigger;
using BRITEVEX.LevelRush.Service;
using BRITEVEX.LevelRush.Service.Model;
using BRITEVEX.LevelRush.View;
using BRITEVEX.LevelRush.View.Customizer;
using BRITEVEX.LevelRush.Command;

namespace BRITEVEX.LevelRush.Registration
{
    public class LevelRushModule : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushRootController>()
                    .ExternallyOwned();
            builder.RegisterType<LevelRushGameStateMonitorController>()
                    .ExternallyOwned();
            builder.RegisterType<LevelRushInfoPopupController>()
                    .ExternallyOwned();
            builder.RegisterType<LevelRushSuccessPopupCommand>();
            builder.RegisterType<LevelRushFailPopupCommand>();
            builder.RegisterType<LevelRushGetSkuRewardsCommand>();
            builder.RegisterType<LevelRushInfoPopupBuilder>();
            builder.RegisterType<LevelRushShowInfoVideoCommand>();

            // Exposed only as IFeatureModuleStartable, as one shared instance. Because no AsSelf
            // is given, resolving it by its concrete type fails.
            builder.RegisterType<LevelRushModuleStarter>().As<IFeatureModuleStartable>()
                   .ExternallyOwned().SingleInstance();

            // The notification service is IDisposable and not externally owned, so the
            // Authenticated scope disposes it when that scope ends. That tears down its
            // subscriptions and its timer.
            builder.RegisterType<LevelRushNotificationService>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<LevelRushService>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<LevelRushApi>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<LevelRushModelBuilder>();

            builder.RegisterType<LevelRushStarsBuilder>();
            builder.RegisterType<LevelRushPopupCustomizer>();

            // LevelRushAutoCloseParams is not registered in this module, so resolving the
            // presenter needs it from a resolve-time parameter or from another registration.
            builder.RegisterType<LevelRushAutoClosePresenter>();
            RegisterViews(builder);
        }

        /// <summary>
        /// Views are ExternallyOwned, so whoever shows them controls when they are disposed.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushPopup>().ExternallyOwned();
            builder.RegisterType<LevelRushGCPFallbackPopup>().ExternallyOwned();
            builder.RegisterType<LevelRushStarView>().ExternallyOwned();
            builder.RegisterType<LevelRushSuccessPopup>().ExternallyOwned();
            builder.RegisterType<LevelRushFailPopup>().ExternallyOwned();
        }
    }
}
