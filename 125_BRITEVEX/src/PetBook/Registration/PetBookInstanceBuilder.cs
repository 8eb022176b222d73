/*
 * Builds a pet book instance. It resolves the components bootstrapper from the parent scope and
 * opens a child scope tagged "petBook", whose registrations depend on the given config. It then
 * resolves the controller inside that child scope.
 */
using Autofac;
using SF.ArtProcessing.Procedures;
using JetBrains.Annotations;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.Registration
{
	[UsedImplicitly]
	public class PetBookInstanceBuilder
	{
		public PetBookInstance Build(ILifetimeScope parentScope, PetBookAndComponentsConfig config)
		{
			var instance = new PetBookInstance();
			instance.Config = config;

			var moduleBootstrapper = parentScope.Resolve<PetBookComponentsBootstrapper>();
			var petBookScope = parentScope.BeginLifetimeScope("petBook", cb => {
				moduleBootstrapper.Register(cb, config);
			});
			
			// After the scope is created, this adds the child scope itself to its own registry as
			// ILifetimeScope and IComponentContext.
			var s = new ContainerBuilder();
			s.RegisterInstance(petBookScope).As<ILifetimeScope>().As<IComponentContext>();
			s.Update(petBookScope.ComponentRegistry);
			instance.Scope = petBookScope;

			var petBookController = petBookScope.Resolve<PetBookController>();
			instance.PetBookController = petBookController;

			return instance;
		}
	}
}
