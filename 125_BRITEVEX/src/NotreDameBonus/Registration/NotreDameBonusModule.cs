/*
 * Registers the same NotreDame bonus configuration as an IBonusGameConfiguration twice, under the
 * metadata types "NotreDame" and "NotreDame_mfe", so a lookup by either type resolves to it.
 */
using System.Runtime.CompilerServices;
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.NotreDameBonus.Registration
{
	[UsedImplicitly]
	public class NotreDameBonusModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<BonusGameContainer.NotreDameBonusConfiguration>()
				.As<IBonusGameConfiguration>()
				.WithMetadata("type", "NotreDame");

			builder.RegisterType<BonusGameContainer.NotreDameBonusConfiguration>()
				.As<IBonusGameConfiguration>()
				.WithMetadata("type", "NotreDame_mfe");
		}
	}
}
