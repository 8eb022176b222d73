/*
 * Sets up the Autofac registrations for the hero game core in two groups. ConfigureModule
 * registers the command binder as a singleton and each bus command under both its own type and
 * IEventBusCommand. It also registers the feature builder and the two storages, which live once
 * per "Authenticated" lifetime scope. ConfigureBuilder registers the internal services behind the
 * feature: verificator, model builder, notifier, service, interactor, registrator, activator, info
 * loader and analytics. None of these is given a lifetime, so Autofac's default of one instance
 * per dependency applies.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.HeroGameCore.Analytics;
using BRITEVEX.HeroGameCore.Bootstrap.Command;
using BRITEVEX.HeroGameCore.Common.Configuration;
using BRITEVEX.HeroGameCore.Common.ModelBuilder;
using BRITEVEX.HeroGameCore.Common.Notifier;
using BRITEVEX.HeroGameCore.Common.Service;
using BRITEVEX.HeroGameCore.Info;

namespace BRITEVEX.HeroGameCore.Bootstrap
{
	public static class HeroGameCoreScopeConfiguration
	{
		public static string HeroGameCoreScope = "HeroGameCore";

		public static void ConfigureModule(ContainerBuilder builder)
		{
			// A single binder means the command names are bound once for the whole container.
			builder.RegisterType<HeroGameCoreCommandsBinder>()
				.AsSelf()
				.As<IEventBusCommandsBinder>()
				.SingleInstance();

			// No lifetime is given, so Autofac creates a new command object on each resolve.
			builder.RegisterType<HeroGameRegisterEventBusCommand>()
				.AsSelf()
				.As<IEventBusCommand>();

			builder.RegisterType<HeroGameActivateEventBusCommand>()
				.AsSelf()
				.As<IEventBusCommand>();

			builder.RegisterType<HeroGameGetHeroInfoEventBusCommand>()
				.AsSelf()
				.As<IEventBusCommand>();

			builder.RegisterType<HeroGameGetAvailableHeroesEventBusCommand>()
				.AsSelf()
				.As<IEventBusCommand>();

			builder.RegisterType<IsHeroGameAvailableEventBusCommand>()
				.AsSelf()
				.As<IEventBusCommand>();

			builder.RegisterType<HeroGameCoreFeatureBuilder>()
				.As<IHeroGameCoreFeatureBuilder>();

			// Both interfaces are exposed from one registration, so the read-only and mutable
			// views resolve to the same instance within an "Authenticated" scope. Resolving them
			// outside such a scope fails in Autofac.
			builder.RegisterType<HeroGameConfigurationStorage>()
				.As<IHeroGameConfigurationStorage>()
				.As<IHeroGameConfigurationStorageMutable>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			builder.RegisterType<HeroGameInfoStorage>()
				.As<IHeroGameInfoStorage>()
				.As<IHeroGameInfoStorageMutable>()
				.InstancePerMatchingLifetimeScope("Authenticated");
		}

		public static void ConfigureBuilder(ContainerBuilder builder)
		{
			builder.RegisterType<HeroGameVerificator>()
				.As<IHeroGameVerificator>();

			builder.RegisterType<HeroGameModelBuilder>()
				.As<IHeroGameModelBuilder>();

			builder.RegisterType<HeroGameNotifier>()
				.As<IHeroGameNotifier>();

			builder.RegisterType<HeroGameService>()
				.As<IHeroGameService>();

			builder.RegisterType<Root.HeroGameInteractor>()
				.As<Root.IHeroGameInteractor>();

			builder.RegisterType<Root.HeroGameRegistrator>()
				.As<Root.IHeroGameRegistrator>();

			builder.RegisterType<Activation.HeroGameActivator>()
				.As<Activation.IHeroGameActivator>();

			builder.RegisterType<HeroGameInfoLoader>()
				.As<IHeroGameInfoLoader>();

			builder.RegisterType<HeroGameAnalytics>()
				.As<IHeroGameAnalytics>();
		}
	}
}
