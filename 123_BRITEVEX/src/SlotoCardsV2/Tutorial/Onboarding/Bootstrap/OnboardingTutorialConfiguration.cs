/*
 * Registers the onboarding tutorial in an Autofac container: the root and loading presenter and
 * interactor pairs, the shared popup state classes, the tutorial handler provider, and the five
 * steps with their presenters. ConfigureBuilder calls both private helpers, while ConfigureViews
 * is separate and is not called from ConfigureBuilder. Types registered without a lifetime get a
 * new instance on each resolve. The popup state provider, the popup event aggregator and the
 * handler provider are single instances shared by every consumer in the container.
 */
using Autofac;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIndication.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Bootstrap
{
    public class OnboardingTutorialConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<OnboardingRootPresenter>();
            builder.RegisterType<OnboardingRootInteractor>().As<IOnboardingRootInteractor>();
            
            builder.RegisterType<OnboardingLoadingPresenter>();
            builder.RegisterType<OnboardingLoadingInteractor>().As<IOnboardingLoadingInteractor>();
            
            // One instance serves both interfaces, so the observer the root presenter listens to
            // holds the same stack that the aggregator's events fill; as a container-owned single
            // instance it is disposed with the container, which unsubscribes it.
            builder.RegisterType<SlotoCardsCurrentPopupStateProvider>().As<ISlotoCardsCurrentPopupProvider>().As<ISlotoCardsCurrentPopupStateObserver>().SingleInstance();
            // Must stay a single instance so popup publishers and the state provider, which
            // subscribes in its constructor, share the same event sources.
            builder.RegisterType<SlotoCardsPopupEventAggregator>().As<ISlotoCardsPopupEventAggregator>().SingleInstance();
            builder.RegisterType<Overlay>().As<IOverlay>();

            builder.RegisterType<OnboardingTutorialHandlerProvider>().As<IOnboardingTutorialHandlerProvider>().SingleInstance();

            RegisterPresenters(builder);
            ConfigureSteps(builder);
        }

        private static void RegisterPresenters(ContainerBuilder builder)
        {
            builder.RegisterType<SetIndicationStepPresenter>();
            builder.RegisterType<SetIconPresenter>();
            builder.RegisterType<WelcomeStepPresenter>();
            builder.RegisterType<CollectShinyPresenter>();
            builder.RegisterType<SetHeaderPrizePresenter>();
        }

        private static void ConfigureSteps(ContainerBuilder builder)
        {
            // All five registrations resolve together as IEnumerable<IOnboardingStep>; the root
            // presenter sorts them by Priority, so registration order does not set run order.
            builder.RegisterType<SetIndicationStep>().As<IOnboardingStep>();
            builder.RegisterType<SetIconStep>().As<IOnboardingStep>();
            builder.RegisterType<WelcomeStep>().As<IOnboardingStep>();
            builder.RegisterType<CollectShinyStep>().As<IOnboardingStep>();
            builder.RegisterType<SetHeaderPrizeStep>().As<IOnboardingStep>();
        }

        public static void ConfigureViews(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the container from disposing these views, so whoever resolves
            // them must release them.
            builder.RegisterType<SetIndicationStepView>().ExternallyOwned();
            builder.RegisterType<SetIconStepView>().ExternallyOwned();
            builder.RegisterType<WelcomeStepView>().ExternallyOwned();
            builder.RegisterType<CollectShinyStepView>().ExternallyOwned();
            builder.RegisterType<SetHeaderPrizeStepView>().ExternallyOwned();
        }
    }
}
