/*
 * Plugs the lotto bonus into the module orchestrator through the starter base class. It names the
 * feature "LottoBonus" and ties it to the LottoBonusFacelift feature string. It builds the root
 * controller from the factory, using the view context the base passes in.
 */
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.LottoBonus.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Orchestrator.Resolvers;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LottoBonus.Registration
{
    public class LottoBonusModuleStarter : FeatureModuleStarterBase
    {
        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                // Only one feature string is yielded, so only the facelift feature is tied to this
                // module.
                yield return GameFeatureString.LottoBonusFacelift;
            }
        }

        protected override string FeatureName
        {
            get
            {
                return "LottoBonus";
            }
        }

        public LottoBonusModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The view context comes from this argument and not from the container.
            return controllerFactory.CreateEx<LottoBonusRootController>().WithContext(viewContext).Build();
        }
    }
}
