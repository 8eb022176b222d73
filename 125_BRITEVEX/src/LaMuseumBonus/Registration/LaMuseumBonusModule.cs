/*
 * Registers the La Museum configuration with Autofac as an IBonusGameConfiguration. It carries
 * "type" = "LaMuseum" and "skinId" = 444 metadata, which consumers can filter on.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LaMuseumBonus.BonusGameContainer;
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.LaMuseumBonus.Registration
{
	public class LaMuseumBonusModule : IModuleBootstrapper
	{
		#region Implementation of IModuleBootstrapper
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<LaMuseumBonusConfiguration>().As<IBonusGameConfiguration>().WithMetadata("type", "LaMuseum").WithMetadata("skinId", 444);
		}
		#endregion
	}
}
