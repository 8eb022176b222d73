/*
 * Registers CasinoGuardFeatureStarter under IFeatureModuleStartable, and registers the restartable
 * feature bootstrapper as its own type so the container can resolve it.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.CasinoGuard.Registration
{
	public class CasinoGuardBootstrapper : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<CasinoGuardFeatureStarter>().As<IFeatureModuleStartable>();
			builder.RegisterType<CasinoGuardFeatureBootstrapper>();
		}
	}
}
