/*
 * Starts the pet book feature module under the name "PetBook". It builds the root controller
 * through the controller factory with the given view context.
 */
using Core.Utils;
using ArtProcessingExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PetBook.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using System.Collections.Generic;

namespace BRITEVEX.PetBook.Registration
{
	public class PetBookStarter : FeatureModuleStarterBase
	{
		public PetBookStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
			: base(modulesOrchestrator, threadEnvironment)
		{
		}

		/// <summary>
		/// An empty sequence, so this starter declares no game feature strings.
		/// </summary>
		public override IEnumerable<GameFeatureString> FeaturesString => Array<GameFeatureString>.Empty;
		protected override string FeatureName => "PetBook";

		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			// The view context is attached before Build creates the controller.
			var result = controllerFactory
				.CreateEx<PetBookRootController>()
				.WithContext(viewContext)
				.Build();
			return result;
		}
	}
}
