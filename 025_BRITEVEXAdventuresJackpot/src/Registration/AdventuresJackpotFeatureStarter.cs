/*
 * Hooks the adventures jackpot feature into the module orchestrator. It reports the feature's name
 * and game-feature flag. When asked for its root controller, it builds the adventures jackpot root
 * controller through the controller factory, bound to the given view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AdventuresJackpot.Controller;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.AdventuresJackpot.Registration
{
	public class AdventuresJackpotFeatureStarter : FeatureModuleStarterBase
	{
		public AdventuresJackpotFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
			: base(modulesOrchestrator, threadEnvironment)
		{
		}

		/// <summary>
		/// nameof yields the literal "AdventuresJackpotModule", so renaming the module class also
		/// changes this feature name.
		/// </summary>
		protected override string FeatureName => nameof(AdventuresJackpotModule);

		public override IEnumerable<GameFeatureString> FeaturesString => new[] {GameFeatureString.AdventuresJackpot};

		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			return
				controllerFactory
					.CreateEx<AdventuresJackpotRootController>()
					.WithContext(viewContext)
					.Build();
		}
	}
}
