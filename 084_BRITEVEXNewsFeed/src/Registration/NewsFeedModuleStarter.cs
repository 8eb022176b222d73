/*
 * Plugs the news feed into the modules orchestrator through FeatureModuleStarterBase, supplying
 * the features it covers, its name and its root controller. Each member is an override, so when it
 * is read is up to the base class.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.NewsFeed.Controller;

namespace BRITEVEX.NewsFeed.Registration
{
    public class NewsFeedModuleStarter : FeatureModuleStarterBase
    {
        public NewsFeedModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features
        {
            // Returns a new array on each read, holding only GameFeature.NewsFeed.
            get { return new[] { GameFeature.NewsFeed }; }
        }

        protected override string FeatureName
        {
            get { return "NewsFeed"; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // Builds the root controller with the given view context attached.
            return controllerFactory.CreateEx<NewsFeedRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
