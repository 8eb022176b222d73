/*
 * Plugs the feature into the module orchestrator under the name FeaturePromoPopup and declares no
 * game features. When the base class asks for a root controller, it builds a
 * FeaturePromoPopupRootController bound to the given view context through the controller factory.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.FeaturePromoPopup.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.FeaturePromoPopup.Registration
{
	public class FeaturePromoPopupModuleStarter : FeatureModuleStarterBase
	{
		public FeaturePromoPopupModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
		{
		}

		public override IEnumerable<GameFeature> Features => new GameFeature[0];

		protected override string FeatureName => "FeaturePromoPopup";

		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			return controllerFactory.CreateEx<FeaturePromoPopupRootController>().WithContext(viewContext).Build();
		}
	}
}
