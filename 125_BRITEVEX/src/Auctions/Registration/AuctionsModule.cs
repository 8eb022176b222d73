/*
 * Registers the auctions starter as an IFeatureModuleStartable and AuctionsBootstrapper under its
 * own type.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.Auctions.Registration
{
	public class AuctionsModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<AuctionsFeatureStarter>()
				.As<IFeatureModuleStartable>();
			builder.RegisterType<AuctionsBootstrapper>();
		}
	}
}
