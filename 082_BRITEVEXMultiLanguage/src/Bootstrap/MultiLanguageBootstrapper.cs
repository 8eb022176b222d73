/*
 * Registers the multi-language module's services, commands, views and onboarding types in an
 * Autofac container. Register runs the private helpers in turn, and each one adds one group to the
 * same ContainerBuilder. The module starter and the command binder are single instances, and the
 * profile language API is shared per Authenticated scope. Most other types keep Autofac's default
 * of a new instance per dependency. Views and the root controller are externally owned, so the
 * container does not dispose them.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap
{
    using Api;
    using Autofac;
    using Command;
    using EventBus.Extensions.Commands;
    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.EventBusExtensions.RequestCommands;
    using BRITEVEX.MultiLanguage.API.Resolver;
    using BRITEVEX.MultiLanguage.Command;
    using BRITEVEX.MultiLanguage.Command.EventBus;
    using BRITEVEX.MultiLanguage.Command.Onboarding;
    using BRITEVEX.MultiLanguage.Model;
    using BRITEVEX.MultiLanguage.Presenter;
    using BRITEVEX.MultiLanguage.Presenter.Onboarding;
    using BRITEVEX.MultiLanguage.Resolver;
    using BRITEVEX.MultiLanguage.Service;
    using BRITEVEX.MultiLanguage.Starter;
    using BRITEVEX.MultiLanguage.Starter.Controller;
    using BRITEVEX.MultiLanguage.View;
    using BRITEVEX.MultiLanguage.View.Onboarding;
    using BRITEVEX.Multilanguage.Contracts;
    using BRITEVEX.Orchestrator.Registration;

    public class MultiLanguageBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterRoot(builder);
            builder.RegisterType<LanguageSelectorRootPresenter>();

            builder.RegisterType<LanguageService>().As<ILanguageService>();
            builder.RegisterType<MultilanguageEventStreamService>().As<IMultilanguageEventStreamService>();

            // Resolving ISaveLanguageApi requires an enclosing lifetime scope tagged
            // Authenticated; Autofac throws outside one, and inside one every resolution shares a
            // single instance.
            builder.RegisterType<UserProfileLanguageApi>().As<ISaveLanguageApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<LanguageSelectorBuilder>().As<ILanguageSelectorBuilder>();
            builder.RegisterType<IsoStandardLanguageResolver>().As<IIsoStandardLanguageResolver>();
            builder.RegisterType<ExternalLanguageSelectionTrackerStub>().As<IExternalLanguageSelectionTracker>();

            RegisterCommands(builder);
            RegisterEventBusCommands(builder);
            RegisterViews(builder);
            RegisterOnboarding(builder);
        }

        private void RegisterRoot(ContainerBuilder builder)
        {
            // One starter for the whole container, exposed only as IFeatureModuleStartable.
            builder.RegisterType<MultilanguageModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            // Resolvable only as its concrete type; because it is externally owned, whoever
            // resolves it must dispose it.
            builder.RegisterType<MultilanguageRootController>().ExternallyOwned();
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<OpenLanguageSelectorCommand>().As<IOpenLanguageSelectorCommand>();
            builder.RegisterType<ApplicationReloadCommand>().As<IApplicationReloadCommand>();
            builder.RegisterType<GetCurrentLanguageCommand>().As<IGetCurrentLanguageCommand>();
            builder.RegisterType<GetSupportedLanguagesFromWrapper>().As<IGetSupportedLanguagesCommand>();
        }

        private void RegisterEventBusCommands(ContainerBuilder builder)
        {
            // Exposed both as the concrete types that MultiLanguageCommandsBinder names and as
            // IEventBusCommand.
            builder.RegisterType<OpenLanguageSelectorEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<ChangeLanguageEventBusCommand>().AsSelf().As<IEventBusCommand>();

            // Its constructor binds the ShowLanguageSelector and ChangeClientLanguage events, so
            // keeping one instance binds them once.
            builder.RegisterType<MultiLanguageCommandsBinder>()
                .As<IEventBusCommandsBinder>()
                .AsSelf()
                .SingleInstance();

            // Routes the SaveUserLanguage event on the BRITEVEX.MultiLanguage topic to
            // SaveUserLanguageEventBusCommand, with LanguageData in and SaveLanguageResultData
            // out.
            builder.RegisterCommand<LanguageData, SaveLanguageResultData, SaveUserLanguageEventBusCommand>(
                EventBusContractsTopics.SMMultiLanguageTopic,
                EventBusContractsEvents.SaveUserLanguageNotification);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // Externally owned views are left for their creators to dispose; the scroll builder
            // keeps the container's default ownership.
            builder.RegisterType<LanguageButton>().ExternallyOwned();
            builder.RegisterType<LanguageSelectorPopup>().ExternallyOwned();
            builder.RegisterType<LanguageSelectorScrollBuilder>();
        }

        private void RegisterOnboarding(ContainerBuilder builder)
        {
            builder.RegisterType<MultilanguageOnboardingBuilder>().As<IMultilanguageOnboardingBuilder>();
            builder.RegisterType<ShowMultilanguageOnboardingCommand>().As<IShowMultilanguageOnboardingCommand>();

            builder.RegisterType<MultilanguageOnboardingRootPresenter>();
            builder.RegisterType<MultilanguageOnboardingPopup>().ExternallyOwned();
        }
    }
}
