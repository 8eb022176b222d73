/*
 * Connects the stamp-card feature to the modules orchestrator through FeatureModuleStarterBase. It
 * names the feature "StampCards" and builds StampCardsRootController, bound to the given view
 * context, as its root controller. It declares no game features, and it starts up through the
 * behaviour of the base class.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Core.Utils;
using Monosyne.Components;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Controller;
using BRITEVEX.StampCards.Dto;
using BRITEVEX.StampCards.View.Presenter;

namespace BRITEVEX.StampCards.Registration
{
    public class StampCardsModuleStarter : FeatureModuleStarterBase
    {
        public StampCardsModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }
        
        /// <summary>
        /// An empty feature list, shared and built once when the starter is created.
        /// </summary>
        public override IEnumerable<GameFeature> Features { get; } = Array<GameFeature>.Empty;
        /// <summary>
        /// nameof gives the plain text "StampCards".
        /// </summary>
        protected override string FeatureName => nameof(StampCards);

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is built through the controller factory and tied to the given
            // view context before being returned.
            return controllerFactory
                .CreateEx<StampCardsRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
