/*
 * Registers the super-challenge services, API helpers, settings, builders, controllers, providers,
 * commands, views and sync context with an Autofac container builder. Registrations given the
 * scope tag get one shared instance per lifetime scope carrying that tag, and Autofac refuses to
 * resolve them outside such a scope. Controllers, commands and the arena view are externally
 * owned, so their disposal is left to whoever creates them, while types with no lifetime call get
 * a new instance on each resolve. An event bus command on the same channel the state provider
 * publishes to answers GetCurrentChallenge requests.
 */
using Autofac;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Assets;
using BRITEVEX.Dashes.SuperChallenges.Command;
using BRITEVEX.Dashes.SuperChallenges.Controller;
using BRITEVEX.Dashes.SuperChallenges.Provider;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.Dashes.SuperChallenges.Settings;
using BRITEVEX.Dashes.SuperChallenges.View;
using BRITEVEX.Dashes.SuperChallenges.View.Collect;
using SF.Common.Utils.Polling;
using SF.Common.Utils.Polling.Implementation;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Dashes.SuperChallenges.Sync;
using BRITEVEX.EventBusExtensions.RequestCommands;

namespace BRITEVEX.Dashes.SuperChallenges.Registration
{
    public class DashesSuperChallengesBootstrapper
    {
        public static void Register(string scope, ContainerBuilder builder)
        {
            // Services
            builder.RegisterType<DashesSuperChallengesService>().As<IDashesSuperChallengesService>().InstancePerMatchingLifetimeScope(scope);
            // The wrapper and polling service share the tagged scope, so every consumer inside one
            // scope sees the same instances.
            builder.RegisterType<TimeChallengesServiceWrapper>().As<ITimeChallengesServiceWrapper>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<PollingService>().As<IPollingService>().InstancePerMatchingLifetimeScope(scope);
            
            // Api
            builder.RegisterType<DashesSuperChallengesValidator>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesSuperChallengesApi>().InstancePerMatchingLifetimeScope(scope);

            // Settings
            builder.RegisterType<DashesSuperChallengesSettings>().InstancePerMatchingLifetimeScope(scope);

            // Assets configuration
            builder.RegisterType<DashesSuperChallengesAssetsConfiguration>().As<IDashesAssetsConfiguration>();
            
            // Builder
            builder.RegisterType<DashesSuperChallengesFeatureModelBuilder>().InstancePerMatchingLifetimeScope(scope);
            // Explicitly per dependency, so each consumer gets its own builder, unlike the
            // scope-shared feature model builder above.
            builder.RegisterType<DashesSuperChallengesModelBuilder>().InstancePerDependency();

            // Controllers
            builder.RegisterType<DashesSuperChallengesMainController>().ExternallyOwned();
            // Autofac does not dispose an externally owned controller when its scope ends, so the
            // code that resolves it must stop and release it.
            builder.RegisterType<DashesSuperChallengesArenaViewController>().ExternallyOwned();
            builder.RegisterType<DashesSuperChallengesRecoveryController>().ExternallyOwned();
            builder.RegisterType<DashesSuperChallengesLifeCycleController>().ExternallyOwned();
            builder.RegisterType<DashesSuperChallengesMachineLifeCycleController>().ExternallyOwned();
            
            // Provider
            builder.RegisterType<DashesSuperChallengesProgressProvider>();
            // The progress provider is registered only as its concrete type, which is how the
            // state provider's constructor asks for it; with the default lifetime each state
            // provider receives its own instance.
            builder.RegisterType<DashesSuperChallengesStateProvider>().As<Common.Data.IDashesFeatureStateProvider>();
            
            // Command
            builder.RegisterType<DashesSuperChallengeGetInfoCommand>().ExternallyOwned();
            builder.RegisterType<DashesSuperChallengeRefreshInfoCommand>().ExternallyOwned();
            builder.RegisterType<DashesSuperChallengeCollectCommand>().ExternallyOwned();
           
            // Command EventBus
            builder.RegisterCommand<EventBus.Events.Data.UnitSerializable, Contracts.CurrentChallengeData, DashesSuperChallengesGetCurrentCommand>(
                "BRITEVEX.Dashes.SuperChallenges",
                "GetCurrentChallenge",
                scope);
            
            // View
            builder.RegisterType<DashesSuperChallengeArenaViewPresenter>();
            // The presenter uses the default lifetime while the view is externally owned; the
            // arena controller disposes the presenter's view container itself in OnStop.
            builder.RegisterType<DashesSuperChallengeArenaView>().ExternallyOwned();
            
            // Collect popup
            builder.RegisterType<DashesSuperChallengesCollectPopupPresenter>().As<DashesFeatureCollectPopupPresenterBase>().ExternallyOwned();
            
            // Event bus
            builder.RegisterType<DashesSuperChallengesStateUpdateSyncContext>().As<Common.Sync.IDashesSyncContext>();
        }
    }
}
