/*
 * Registers the player profile feature with the module orchestrator. It reports the single feature
 * PlayerProfile, and when the base class asks for a root controller it builds a
 * PlayerProfileRootController bound to the supplied view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.Controller;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PlayerProfile
{
	public class PlayerProfileModuleStarter : FeatureModuleStarterBase
	{
		protected override string FeatureName => "PlayerProfile";
		/// <summary>
		/// Each read of Features builds a new one-element array.
		/// </summary>
		public override IEnumerable<GameFeature> Features => new GameFeature[1]
		{
			GameFeature.PlayerProfile
		};
		public PlayerProfileModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
			: base(modulesOrchestrator, threadEnvironment)
		{
		}
		protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
		{
			return controllerFactory.CreateEx<PlayerProfileRootController>().WithContext(viewContext).Build();
		}
	}
}
