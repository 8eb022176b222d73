/*
 * Registers the clans arena model builders, providers, validator, enum converter, chest parameters
 * and clan points reward filter with an Autofac container builder when Register is called. Each
 * type is exposed under its interface except LeaguePointsMessageModelBuilder, which is registered
 * as itself. The logo and navigation model providers are marked externally owned, so the container
 * leaves their disposal to whoever uses them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Clans.API.Chests;
using BRITEVEX.Clans.Arena.Chests;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Model;
using BRITEVEX.Clans.Arena.Chests.Model;
using BRITEVEX.Clans.Arena.Filter;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model.Dto;
using BRITEVEX.Clans.Arena.League.Model;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.Clans.Arena.Navigation.Interface;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Contracts.Rewards;

namespace BRITEVEX.Clans.Arena.Registration
{
	public class ClansApiModule : IModuleBootstrapper
	{
		/// <summary>
		/// No lifetime is set on any registration, so Autofac's default applies and each resolve
		/// creates a new instance.
		/// </summary>
		public void Register(ContainerBuilder builder)
		{
			// Without an As clause this type is resolvable only by its concrete type, not through
			// an interface.
			builder.RegisterType<LeaguePointsMessageModelBuilder>();

			// With Autofac, resolving a single IRewardFilter gives the last registration of that
			// service, while IEnumerable<IRewardFilter> gives all of them.
			builder.RegisterType<ClanPointsRewardFilter>().As<IRewardFilter>();
			builder.RegisterType<ClansModelBuilder>()
				.As<IClansModelBuilder>();
			builder.RegisterType<ClanChestsModelBuilder>()
				.As<IClanChestsModelBuilder>();
			builder.RegisterType<ClanChestsCycleFinishModelBuilder>()
				.As<IClanChestsCycleFinishModelBuilder>();
			builder
				.RegisterType<ClanUserViewModelBuilder>()
				.As<IClanUserViewModelBuilder>();

			builder
				.RegisterType<ClanDtoEnumConverter>()
				.As<IClanDtoEnumConverter>();

			builder
				.RegisterType<ClansDtoValidator>()
				.As<IClansDtoValidator>();

			builder
				.RegisterType<ClansLogoModelBuilder>()
				.As<IClansLogoModelBuilder>();
			builder
				.RegisterType<ClansLogoModelProvider>()
				.As<IClansLogoModelProvider>().ExternallyOwned();

			builder.RegisterType<ClanChestsParameters>()
				.As<IClanChestsParameters>();
			builder
				.RegisterType<ClanNavigationModelBuilder>()
				.As<IClanNavigationModelBuilder>();
			builder
				.RegisterType<ClanNavigationModelProvider>()
				.As<IClanNavigationModelProvider>().ExternallyOwned();
			builder.RegisterType<ClanChestsEligibilityModelBuilder>()
				.As<IClanChestsEligibilityModelBuilder>();
		}
	}
}
