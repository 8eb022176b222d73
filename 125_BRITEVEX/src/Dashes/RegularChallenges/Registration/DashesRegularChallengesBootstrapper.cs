/*
 * Registers the regular-challenges feature's types with an Autofac ContainerBuilder. Service,
 * polling, API, model builders, validator and settings use InstancePerMatchingLifetimeScope for
 * the given scope tag. Within the nearest lifetime scope carrying that tag they share one
 * instance, and resolving them outside such a scope fails. Providers, commands, presenters and the
 * sync context have Autofac's default lifetime, so every resolution creates a new instance.
 * Controllers, views and the collect popup presenter are ExternallyOwned, so whoever resolves them
 * has to dispose them.
 */
using Autofac;
using SF.Common.Utils.Polling.Implementation;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Dashes.RegularChallenges.Api.Achievement;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges;
using BRITEVEX.Dashes.RegularChallenges.Assets;
using BRITEVEX.Dashes.RegularChallenges.Command;
using BRITEVEX.Dashes.RegularChallenges.Controller;
using BRITEVEX.Dashes.RegularChallenges.Provider;
using BRITEVEX.Dashes.RegularChallenges.Service;
using BRITEVEX.Dashes.RegularChallenges.Settings;
using BRITEVEX.Dashes.RegularChallenges.Sync;
using BRITEVEX.Dashes.RegularChallenges.View.Arena;
using BRITEVEX.Dashes.RegularChallenges.View.Collect;
using BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip;

namespace BRITEVEX.Dashes.RegularChallenges.Registration
{
    public class DashesRegularChallengesBootstrapper
    {
        public static void Register(string scope, ContainerBuilder builder)
        {
            // Exposed only through its interface, which the state provider and the GetStorage
            // extension use.
            builder.RegisterType<DashesRegularChallengesService>().As<IDashesRegularChallengesService>().InstancePerMatchingLifetimeScope(scope);
            // Scoped like the service, whose constructor takes this polling interface.
            builder.RegisterType<PollingService>().As<SF.Common.Utils.Polling.IPollingService>().InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<DashesRegularChallengesApi>().InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<DashesRegularChallengeModelsBuilder>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesRegularChallengesServerDataValidator>().InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<DashesRegularChallengeAchievementModelsBuilder>().InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<DashesRegularChallengesSettings>().InstancePerMatchingLifetimeScope(scope);
            
            // No lifetime call, so each resolution builds a new configuration.
            builder.RegisterType<DashesRegularChallengesAssetsConfiguration>().As<IDashesAssetsConfiguration>();
            
            // Registered only as the interface, so the concrete type itself cannot be resolved
            // from the container.
            builder.RegisterType<DashesRegularChallengesStateProvider>().As<IDashesFeatureStateProvider>();
            // Registered as itself because the state provider's constructor asks for the concrete
            // class. Each state provider therefore gets its own new instance.
            builder.RegisterType<DashesRegularChallengesProgressProvider>();
            
            // These commands have the default per-resolution lifetime, so every resolution returns
            // a new command object.
            builder.RegisterType<DashesRegularChallengePrepareAchievementCommand>();
            builder.RegisterType<DashesRegularChallengesStartCommand>();
            builder.RegisterType<DashesRegularChallengeCollectCommand>();
            builder.RegisterType<DashesRegularChallengesGetExtendSpinsPaymentPageCommand>();
            builder.RegisterType<DashesRegularChallengesBuyExtendSpinsCommand>();
            
            // ExternallyOwned stops the container from disposing these controllers when their
            // lifetime scope ends.
            builder.RegisterType<DashesRegularChallengesExternalCommunicationController>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengeArenaViewController>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengesRecoveryController>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengesAutoCollectController>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengesFailedMissionController>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengesExtendedSpinsTooltipController>().ExternallyOwned();
            
            builder.RegisterType<DashesRegularChallengeArenaViewPresenter>();
            builder.RegisterType<DashesRegularChallengesExtendedSpinsTooltipPresenter>();
            builder.RegisterType<DashesRegularChallengeArenaView>().ExternallyOwned();
            builder.RegisterType<DashesRegularChallengesExtendedSpinsTooltip>().ExternallyOwned();
            // Exposed as the shared base type, so code resolving the base presenter receives this
            // implementation.
            builder.RegisterType<DashesRegularChallengesCollectPopupPresenter>().As<DashesFeatureCollectPopupPresenterBase>().ExternallyOwned();
            
            // Supplies the common sync-context interface with this feature's implementation.
            builder.RegisterType<DashesRegularChallengesStateUpdateSyncContext>().As<Common.Sync.IDashesSyncContext>();
        }
    }
}
