/*
 * Registers the features management API, service, models builder and validator with Autofac. Each
 * is shared within a lifetime scope tagged "Authenticated". One service, with its stored features
 * and message subscription, therefore lives in each such scope. Resolving any of them where no
 * scope has that tag fails.
 */
using System.Net.Http;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FeaturesManagement.API;
using BRITEVEX.FeaturesManagement.API.Service;
using BRITEVEX.FeaturesManagement.Service;
using BRITEVEX.FeaturesManagement.Service.DataValidator;
using BRITEVEX.FeaturesManagement.Service.ModelsBuilder;

namespace BRITEVEX.FeaturesManagement.Registration
{
	public class FeaturesManagementModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<FeaturesManagementApi>().As<IFeaturesManagementApi>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<FeaturesManagementService>().As<IFeaturesManagementService>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<FeaturesManagementModelsBuilder>().As<IFeaturesManagementModelsBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
			builder.RegisterType<FeaturesManagementDataValidator>().As<IFeaturesManagementDataValidator>().InstancePerMatchingLifetimeScope("Authenticated");
		}
	}
}
