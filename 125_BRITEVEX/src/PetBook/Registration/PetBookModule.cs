/*
 * Registers the pet book starter as a single feature-module startable, the root controller as
 * externally owned, and the components bootstrapper so PetBookInstanceBuilder can resolve it.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PetBook.Controllers;

namespace BRITEVEX.PetBook.Registration
{
	public class PetBookModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<PetBookStarter>().As<IFeatureModuleStartable>().SingleInstance();
			builder.RegisterType<PetBookRootController>().ExternallyOwned();
			
			builder.RegisterType<PetBookComponentsBootstrapper>();
		}
	}
}
