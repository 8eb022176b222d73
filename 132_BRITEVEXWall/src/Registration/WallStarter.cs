/*
 * Startup entry for the wall feature. It declares the single GameFeature.Wall and the feature name
 * "Wall" to the starter base class, and builds the root controller. The base class receives the
 * modules orchestrator and thread environment through the constructor. The root controller is
 * created through the controller factory and bound to the given view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.Main.Controller;

namespace BRITEVEX.Wall.Registration
{
	public class WallStarter: FeatureModuleStarterBase
	{
		public WallStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
		{
		}

		/// <summary>
		/// A new one-element array is created on each read of this property.
		/// </summary>
		public override IEnumerable<GameFeature> Features => new[]
		{
			GameFeature.Wall
		};

        protected override string FeatureName => "Wall"; 
        
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // Resolves WallRootController through the factory, which WallModule registers as
            // ExternallyOwned. The view context must be attached before Build is called.
            return controllerFactory.CreateEx<WallRootController>()     
                .WithContext(viewContext)                               
                .Build();
        }
	}
}
