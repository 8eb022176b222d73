/*
 * Registers the jackpot feature's types with Autofac. Session data and services get one instance
 * per lifetime scope tagged "Authenticated", the command binder gets one instance for the whole
 * container, and the commands and the proxy get a new instance on each resolve. Controllers and
 * views are externally owned. Per-session types resolve only inside an "Authenticated" scope, so
 * anything that depends on them must be resolved there too, such as JackpotMinigameController
 * through IJackpotMinigameApi.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Components.Html;
using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.API.Events;
using BRITEVEX.Jackpot.Command;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Jackpot.View;
using BRITEVEX.Orchestrator.Registration;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Jackpot.Feature
{
    /// <summary>
    /// The slot jackpots (125/Jackpot): the session's jackpot data (settings, repository, announcements, progression), the
    /// jackpot service and its requestor, the commands answered on "BRITEVEX.Jackpots" (their binder), the starter that
    /// attaches the jackpot controllers to a slot, and the feature's controllers and popups.
    /// </summary>
    public class JackpotModule : IModuleBootstrapper
    {
        /// <summary>
        /// The builder only collects registrations; nothing is created until the container is built
        /// and a type is resolved.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // Shared by everything resolved in the tagged scope or its child scopes; each new
            // "Authenticated" scope starts with fresh instances.
            builder.RegisterType<JackpotSettings>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotAnnouncementRepository>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BRITEVEX.Contracts.Attributes.NotificationScheduler>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotRepository>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotProgressionService>().As<IJackpotProgressionService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotsApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotMinigameApi>().As<IJackpotMinigameApi>().InstancePerMatchingLifetimeScope("Authenticated");
            // Externally owned and new on each resolve. JackpotRequestorManager asks for a Func of
            // this type, which Autofac supplies, so each StartNew gets a fresh requestor that the
            // manager disposes in Stop.
            builder.RegisterType<JackpotRequestor>().ExternallyOwned();
            builder.RegisterType<JackpotRequestorManager>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<JackpotStandaloneAvatarProvider>().ExternallyOwned();
            builder.RegisterType<JackpotModelBuilder>().ExternallyOwned();

            // Exposed only as IModuleStartable, so it is reached through that interface and not by
            // its own type, like the progression service and mini-game API above.
            builder.RegisterType<JackpotModuleStarter>().As<IModuleStartable>().InstancePerMatchingLifetimeScope("Authenticated");
            // RunJackpotMinigameProxy takes an IEnumerable of this interface, which Autofac fills
            // with every binder registered under it, this one included.
            builder.RegisterType<JackpotCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<RunJackpotMinigameProxy>();

            // Each command is registered as its own type and made anew on each resolve; the first
            // ten are the types JackpotCommandBinder binds.
            builder.RegisterType<GetJackpotEligibilityCommand>().AsSelf();
            builder.RegisterType<GetJackpotGameInfoCommand>().AsSelf();
            builder.RegisterType<StartJackpotRequestorCommand>().AsSelf();
            builder.RegisterType<StopJackpotRequestorCommand>().AsSelf();
            builder.RegisterType<RunJackpotMinigameCommand>().AsSelf();
            builder.RegisterType<CreateJackpotMinigameCommand>().AsSelf();
            builder.RegisterType<ShowCashLinkWinPopupCommand>().AsSelf();
            builder.RegisterType<RestoreJackpotCommand>().AsSelf();
            builder.RegisterType<JackpotEnabledForGameCommand>().AsSelf();
            builder.RegisterType<IsCashlinkResponseCommand>().AsSelf();
            builder.RegisterType<ShowJackpotLevelUpCommand>().AsSelf();

            // Externally owned: Autofac does not dispose these with their scope, so whoever
            // resolves one must dispose it.
            builder.RegisterType<JackpotController>().ExternallyOwned();
            builder.RegisterType<RegularJackpotPanelController>().ExternallyOwned();
            builder.RegisterType<SuperJackpotPanelController>().ExternallyOwned();
            builder.RegisterType<EligibilityScreenController>().ExternallyOwned();
            builder.RegisterType<RegularEligibilityScreenController>().ExternallyOwned();
            builder.RegisterType<SuperEligibilityScreenController>().ExternallyOwned();
            builder.RegisterType<CashLinkEligibilityScreenController>().ExternallyOwned();
            builder.RegisterType<CashLinkJackpotController>().ExternallyOwned();
            builder.RegisterType<CashLinkWinPopupController>().ExternallyOwned();
            builder.RegisterType<JackpotAnnouncementController>().ExternallyOwned();
            builder.RegisterType<JackpotMinigamePanelController>().ExternallyOwned();
            builder.RegisterType<JackpotMinigameController>().ExternallyOwned();
            builder.RegisterType<JackpotArenaComponent>().ExternallyOwned();

            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Popups follow the same rule: the container creates them but never disposes them.
            builder.RegisterType<EligibilityPopup>().ExternallyOwned();
            builder.RegisterType<SuperJackpotEligibilityScreenPopup>().ExternallyOwned();
            builder.RegisterType<SuperJackpotLevelUpPopup>().ExternallyOwned();
            builder.RegisterType<JackpotMaintanancePopup>().ExternallyOwned();
            builder.RegisterType<CashLinkJackpotPopup>().ExternallyOwned();
            builder.RegisterType<CashLinkWinPopup>().ExternallyOwned();
            builder.RegisterType<JackpotInfoPopup>().ExternallyOwned();
            builder.RegisterType<JackpotGeneicInfoPopup>().ExternallyOwned();
            builder.RegisterType<JackpotWinnerPopup>().ExternallyOwned();
            builder.RegisterType<JackpotWinnerCompensationPopup>().ExternallyOwned();
        }
    }
}
