/*
 * Registers the dashes types in an Autofac ContainerBuilder: the controllers, the arena presenter
 * and screen, the assets configuration and the settings. It then passes the same scope and builder
 * on to every sub-feature bootstrapper. Every controller and the screen are marked
 * ExternallyOwned, so the container never disposes them and the code that resolves them must
 * dispose them itself.
 */
using Autofac;
using BRITEVEX.Dashes.Assets;
using BRITEVEX.Dashes.Bank.Registration;
using BRITEVEX.Dashes.Bar;
using BRITEVEX.Dashes.Bar.Registration;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Registration;
using BRITEVEX.Dashes.Common.Settings;
using BRITEVEX.Dashes.Controller;
using BRITEVEX.Dashes.MachineIcon.Registration;
using BRITEVEX.Dashes.Momentum.Registration;
using BRITEVEX.Dashes.RegularChallenges.Registration;
using BRITEVEX.Dashes.Rewards.Registration;
using BRITEVEX.Dashes.Settings;
using BRITEVEX.Dashes.SuperChallenges.Registration;
using BRITEVEX.Dashes.View.Arena;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.Dashes.Registration
{
    public class DashesBootstrapper : IRestartableModuleBootstrapper
    {
        public void Register(string scope, ContainerBuilder builder)
        {
            // controller
            builder.RegisterType<DashesRootController>().ExternallyOwned();
            // ExternallyOwned means Autofac does not dispose instances of this type when the
            // lifetime scope ends.
            builder.RegisterType<DashesExternalCommunicationController>().ExternallyOwned();
            builder.RegisterType<DashesLobbyMainController>().ExternallyOwned();
            builder.RegisterType<DashesMachineMainController>().ExternallyOwned();
            builder.RegisterType<DashesArenaActivationController>().ExternallyOwned();
            builder.RegisterType<DashesArenaController>().ExternallyOwned();
            builder.RegisterType<DashesAssetsController>().ExternallyOwned();

            //assets configuration
            builder.RegisterType<DashesAssetsConfiguration>().As<IDashesAssetsConfiguration>();

            // popups
            builder.RegisterType<DashesArenaPresenter>();
            builder.RegisterType<DashesArenaScreen>().ExternallyOwned();

            // settings
            builder.RegisterType<DashesSettings>().As<IDashesSettings>();

            // register features bootstrappers
            DashesCommonBootstrapper.Register(scope, builder);
            // Each sub-feature adds its own registrations to the same builder under the same scope
            // string.
            DashesRegularChallengesBootstrapper.Register(scope, builder);
            DashesSuperChallengesBootstrapper.Register(scope, builder);
            DashesBankBootstrapper.Register(scope, builder);
            DashesBarBootstrapper.Register(scope, builder);
            DashesRewardsBootstrapper.Register(scope, builder);
            DashesMachineIconBootstrapper.Register(scope, builder);
            DashesMomentumBootstrapper.Register(scope, builder);
        }
    }
}
