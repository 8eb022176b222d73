/*
 * Registers the mega bonus feature with Autofac: controllers, formatter, model builder, service,
 * starter and views. Settings and the service live once per lifetime scope tagged Authenticated,
 * so resolving them outside such a scope fails. The formatter and model builder get a new instance
 * on each resolve. The module starter is one shared instance exposed as IFeatureModuleStartable.
 */
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MegaBonus.Api;
using BRITEVEX.MegaBonus.Api.Service;
using BRITEVEX.MegaBonus.Controller;
using BRITEVEX.MegaBonus.Service;
using BRITEVEX.MegaBonus.Tools;
using BRITEVEX.MegaBonus.View;
using BRITEVEX.MegaBonus.View.Wheel;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.MegaBonus.Registration
{
    [UsedImplicitly]
    public class MegaBonusModule : IModuleBootstrapper
    {
        /// <summary>
        /// Controllers and views are externally owned, so the container does not dispose them;
        /// their owner must. Their properties are injected, but not the view context, which their
        /// parent gives them.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // Controller
            builder.RegisterType<MegaBonusBoostMeController>().ExternallyOwned();
            builder.RegisterType<MegaBonusSettings>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MegaBonusController>().PropertiesAutowired((property, instance) => property.PropertyType != typeof(SF.Common.View.ViewContext)).ExternallyOwned();
            builder.RegisterType<MegaBonusRootController>().PropertiesAutowired((property, instance) => property.PropertyType != typeof(SF.Common.View.ViewContext)).ExternallyOwned();
            // No lifetime is given, so Autofac's default applies: a new formatter on each resolve,
            // and each one reads its feature flag afresh in its constructor.
            builder.RegisterType<MegaBonusValuesFormatter>().As<IMegaBonusValuesFormatter>();
            builder.RegisterType<MegaBonusModelBuilder>().As<IMegaBonusModelBuilder>();
            
            // Service
            builder.RegisterType<MegaBonusService>().As<IMegaBonusService>().InstancePerMatchingLifetimeScope("Authenticated");

            // Misc
            builder.RegisterType<MegaBonusModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            RegisterViews(builder);
        }

        /// <summary>
        /// Every view here, including the wheel parts, is externally owned, so whoever creates them
        /// handles disposal.
        /// </summary>
        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<MegaBonusScreen>().ExternallyOwned();
            builder.RegisterType<MegaBonusBoostMePopup>().ExternallyOwned();
            builder.RegisterType<MegaBonusFriendsPermissionsPopup>().ExternallyOwned();
            builder.RegisterType<MegaBonusFriendsPermissionsReminderPopup>().ExternallyOwned();
            builder.RegisterType<MegaBonusScreenLucy>().ExternallyOwned();
            
            // WheelComponent asks its UIFactory for these three once per wedge, fifteen times
            // each.
            builder.RegisterType<StripesAnimationView>().ExternallyOwned();
            builder.RegisterType<WedgeSectorView>().ExternallyOwned();
            builder.RegisterType<WedgeTextView>().ExternallyOwned();
        }
    }
}
