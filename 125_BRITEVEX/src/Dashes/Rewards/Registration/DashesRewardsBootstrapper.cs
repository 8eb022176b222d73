/*
 * Registers the rewards commands, controller, views, random provider and collect sync context with
 * Autofac. ExternallyOwned entries are not disposed by the container, so whoever resolves them
 * must dispose them. The presenter is registered without it. RandomProvider is shared within the
 * lifetime scope tagged with the given scope name.
 */
using Autofac;
using SF.Common.Utils;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Dashes.Rewards.Assets;
using BRITEVEX.Dashes.Rewards.Command;
using BRITEVEX.Dashes.Rewards.Controller;
using BRITEVEX.Dashes.Rewards.Sync;
using BRITEVEX.Dashes.Rewards.View;
using BRITEVEX.Dashes.Rewards.View.ScrollRewards;

namespace BRITEVEX.Dashes.Rewards.Registration
{
	public class DashesRewardsBootstrapper
	{
		public static void Register(string scope, ContainerBuilder builder)
		{
			builder.RegisterType<DashesCollectRewardsCommand>()
				.As<IDashesCollectRewardsCommand>()
				.ExternallyOwned();

			builder
				.RegisterType<DashesPrepareRewardsTableNodeCommand>()
				.As<IDashesPrepareRewardsTableNodeCommand>()
				.ExternallyOwned();

			builder.RegisterType<DashesRewardsAssetsConfiguration>()
				.As<IDashesAssetsConfiguration>();

			builder.RegisterType<DashesCollectRewardsController>().ExternallyOwned();

			builder.RegisterType<DashesCollectPopupPresenter>();
			builder.RegisterType<DashesCollectPopup>().ExternallyOwned();
			builder.RegisterType<DashesRewardItemView>().ExternallyOwned();
			builder.RegisterType<DashesRewardScrollItemView>().ExternallyOwned();

			builder.RegisterType<RandomProvider>()
				.As<IRandomProvider>()
				.InstancePerMatchingLifetimeScope(scope);

			// Registered under the shared IDashesSyncContext interface rather than its own type.
			builder.RegisterType<DashesCollectSyncContext>().As<IDashesSyncContext>();
		}
	}
}
