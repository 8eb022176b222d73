/*
 * Fills the container for the Trophies feature. Register adds the SKU parser, view resolver,
 * module starter, root controller, builder, views, analytics and scroll builder, then hands the
 * builder to the services, feature-info and shared configuration methods. It only adds
 * registrations. If a service is registered more than once, Autofac uses the last registration as
 * the default, so the order of these calls decides the winner.
 */
namespace BRITEVEX.Trophies.Root.Bootstrapper
{
    using AutofacExtensions;
    using Autofac;

    using Trophies.Reward.Service;
    using Common.Cache;
    using Orchestrator.Registration;

    using Notifications.Model.FakeDataExtensions;

    using BRITEVEX.Trophies.Notifications.View;

    using BRITEVEX.Trophies.MainPanel.View;

    using BRITEVEX.Trophies.Widget.View;

    using BRITEVEX.Trophies.FeatureInfo.View;
    using BRITEVEX.Trophies.Common.Service;
    using BRITEVEX.Trophies.MainPanel.Builder;
    using BRITEVEX.Trophies.Reward.Service;
    using BRITEVEX.Trophies.Services.Bootstrapper;
    using BRITEVEX.Trophies.FeatureInfo.Bootstrapper;
    
    public class TrophiesBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrophiesSkuParser>().As<ITrophiesSkuParser>();
            builder.RegisterType<AsyncViewResolver>().As<IViewResolver>();
            // ExternallyOwned stops the container from disposing the starter and the root
            // controller when their scope ends. Whoever resolves them controls their lifetime.
            builder.RegisterType<TrophiesModuleStarter>().As<IFeatureModuleStartable>().ExternallyOwned();
            builder.RegisterType<TrophiesRootController>().ExternallyOwned();
            builder.RegisterType<TrophiesBuilder>().As<ITrophiesBuilder>();


            // These views are registered by their concrete type without an interface, so they are
            // resolved by class.
            builder.RegisterType<TrophiesWidgetView>();
            builder.RegisterType<TrophiesReceivingPopup>();

            builder.RegisterType<TrophiesPanelWrapperView>();
            builder.RegisterType<TrophiesPanelView>();
            builder.RegisterType<TrophiesMainPanelView>();

            builder.RegisterType<TrophiesFeatureInfoView>();
            builder.RegisterType<TrophiesAnalytics>().As<ITrophiesAnalytics>();

            builder.RegisterType<TrophiesScrollBuilder>().As<ITrophiesScrollBuilder>();
            TrophiesServicesConfiguration.ConfigureBuilder(builder);

            FeatureInfoConfiguration.ConfigureBuilder(builder);
            // Shared registrations come last, so they replace the default of any service
            // registered earlier.
            SharedConfiguration.ConfigureBuilder(builder);
        }
    }
}
