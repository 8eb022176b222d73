/*
 * Starts the Baccarat feature through the orchestrator's base starter, which asks this class for a
 * root controller. BuildRootController creates a BaccaratRootController through the controller
 * factory with a null argument, binds it to the given view context and builds it.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Baccarat.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Orchestrator.StartupSequence;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Monosyne.Threading;

namespace BRITEVEX.Baccarat.Registration
{
	public class BaccaratModuleStarter : FeatureModuleStarterBase
	{
		protected override string FeatureName => "Baccarat";

		public BaccaratModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
		{
		}

		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			return controllerFactory.CreateEx<BaccaratRootController>(null)
				.WithContext(viewContext)
				.Build();
		}
	}
}
