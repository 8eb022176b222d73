/*
 * Starts the chips feature by giving the base starter the name "Chips", an empty list of feature
 * strings and a root-controller builder. ChipsModule registers it as the single
 * IFeatureModuleStartable for this feature.
 */
using System.Collections.Generic;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Chips.Registration
{
        [UsedImplicitly]
        public class ChipsStarter : FeatureModuleStarterBase
        {
                public ChipsStarter(
                        IModulesOrchestrator modulesOrchestrator,
                        IThreadEnvironment threadEnvironment) :
                        base(modulesOrchestrator, threadEnvironment)
                {
                }

                #region Implementation of FeatureModuleStarterBase

                public override IEnumerable<GameFeatureString> FeaturesString
                {
                        get { return Array<GameFeatureString>.Empty; }
                }

                protected override string FeatureName
                {
                        get { return "Chips"; }
                }

                protected override ControllerBase BuildRootController(
                        IControllerFactory controllerFactory,
                        IViewContext viewContext)
                {
                        // Each call builds a new ChipsRootController through the controller
                        // factory, bound to the supplied view context; the container does not
                        // dispose it, because ChipsModule marks it ExternallyOwned.
                        return controllerFactory.CreateEx<ChipsRootController>().WithContext(viewContext).Build();
                }

                #endregion
        }
}
