/*
 * Registers the SlotoBucks controllers, views, an info-pages request command and the onboarding
 * settings into an Autofac builder for one feature lifetime scope, whose tag is the scope string.
 */
using Autofac;
using EventBus.Events.Data;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoBucks.Commands;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.Controller;
using BRITEVEX.SlotoBucks.Settings;
using BRITEVEX.SlotoBucks.View;

namespace BRITEVEX.SlotoBucks.Registration
{
    public class SlotoBucksBootstrapper : IRestartableModuleBootstrapper
    {
        /// <summary>
        /// The scope tag passed in is used twice, for the command registration and for where the
        /// settings instance is shared, so both follow the same scope.
        /// </summary>
        public void Register(string scope, ContainerBuilder builder)
        {
            // ExternallyOwned means Autofac creates these but never disposes them; whoever
            // resolves a controller or view must dispose it.
            builder.RegisterType<SlotoBucksRootController>().ExternallyOwned();
            builder.RegisterType<SlotoBucksConfirmPurchaseController>().ExternallyOwned();
            builder.RegisterType<ShowOnboardingController>().ExternallyOwned();
            builder.RegisterType<OnboardingController>().ExternallyOwned();
            builder.RegisterType<ShowPaymentPageOnboardingController>().ExternallyOwned();
            builder.RegisterType<ConfirmationDialogView>().ExternallyOwned();
            builder.RegisterType<InfoPageView>().ExternallyOwned();
            builder.RegisterType<OnboardingView>().ExternallyOwned();
            builder.RegisterType<OnboardingPaymentPageView>().ExternallyOwned();
            builder.RegisterType<OnboardingSlotoStoreView>().ExternallyOwned();
            
            // Exposes opening the info pages as a request command under the "BRITEVEX.SlotoBucks" name.
            builder.RegisterCommand<ShowInfoPagesArg, UnitSerializable, OpenInfoPagesCommand>("BRITEVEX.SlotoBucks", "ShowInfoPages", scope);

            // InstancePerMatchingLifetimeScope is the last lifetime call, so one settings object
            // is shared by everything resolved inside the lifetime scope tagged with scope.
            builder.RegisterType<SlotoBucksOnboardingSettings>().SingleInstance()
                .InstancePerMatchingLifetimeScope(scope);
        }
    }
}
