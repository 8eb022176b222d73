/*
 * Registers the adventures jackpot feature's types with the Autofac container. The feature starter
 * is one shared startable module. Configuration, the prize pool repository and the random provider
 * live once per lifetime scope tagged "Authenticated". Controllers, presenters and scene views are
 * externally owned, so whoever resolves them must dispose them. Command implementations are
 * exposed only through their interfaces.
 */
using Autofac;
using SF.Common.Utils;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.Command;
using BRITEVEX.AdventuresJackpot.Controller;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AdventuresJackpot.View.Machine;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.AdventuresJackpot.View.Presenter;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.AdventuresJackpot.Registration
{
	public class AdventuresJackpotModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// SingleInstance gives one starter for the whole container; because of As, it resolves
			// only as IFeatureModuleStartable, not as its own type.
			builder
				.RegisterType<AdventuresJackpotFeatureStarter>()
				.As<IFeatureModuleStartable>()
				.SingleInstance();

			// Resolving this outside a scope tagged "Authenticated" throws. Within one such scope,
			// every resolve shares the same instance, which ends with that scope.
			builder
				.RegisterType<AdventuresJackpotConfiguration>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			// ExternallyOwned means the container never disposes these instances; the code that
			// resolves the controller owns its disposal.
			builder
				.RegisterType<AdventuresJackpotRootController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPlayMiniGameController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotWheelMiniGamePresenter>()
				.ExternallyOwned();

			// No lifetime is set for the commands, so Autofac's default creates a fresh instance
			// on every resolve.
			builder
				.RegisterType<AdventuresJackpotPlayMiniGameCommand>()
				.As<IAdventuresJackpotPlayMiniGameCommand>();

			builder
				.RegisterType<AdventuresJackpotCustomizeWheelCommand>()
				.As<IAdventuresJackpotCustomizeWheelCommand>();

			builder
				.RegisterType<AdventuresJackpotPanelInitializationCommand>()
				.As<IAdventuresJackpotPanelInitializationCommand>();

			builder
				.RegisterType<AdventuresJackpotMiniGameRestoringCommand>()
				.As<IAdventuresJackpotMiniGameRestoringCommand>();

			builder
				.RegisterType<AdventuresJackpotPrizeWinPresenter>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotWinJackpotPresenter>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPanelPresenter>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPrizeWinPopupController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotWinJackpotController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotMachineMainController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPanelController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotMachineSyncController>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPrizePoolsController>()
				.ExternallyOwned();

			// The repository and random provider below share the configuration's lifetime, one per
			// authenticated scope.
			builder
				.RegisterType<PrizePoolRepository>()
				.As<IPrizePoolRepository>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			builder
				.RegisterType<RandomProvider>()
				.As<IRandomProvider>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			RegisterViews(builder);
		}

		/// <summary>
		/// Each scene view is externally owned, like the controllers and presenters that use it.
		/// </summary>
		private void RegisterViews(ContainerBuilder builder)
		{
			builder
				.RegisterType<AdventuresJackpotWheelMiniGamePopup>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPrizeWinPopup>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotWinJackpotPopup>()
				.ExternallyOwned();

			builder
				.RegisterType<AdventuresJackpotPanel>()
				.ExternallyOwned();
		}
	}
}
