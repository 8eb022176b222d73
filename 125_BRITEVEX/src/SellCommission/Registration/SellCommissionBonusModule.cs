/*
 * Registers the sell-commission configuration as an IBonusGameConfiguration tagged with the type
 * metadata "SellCommission", so consumers can pick it by that tag.
 */
using Autofac;

using BRITEVEX.AutofacExtensions;
using BRITEVEX.SellCommission.BonusGameContainer;

namespace BRITEVEX.SellCommission.Registration
{
	public class SellCommissionBonusModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<SellCommissionBonusConfiguration>()
				.As<BonusGame.Contracts.IBonusGameConfiguration>()
				.WithMetadata("type", "SellCommission");
		}
	}
}
