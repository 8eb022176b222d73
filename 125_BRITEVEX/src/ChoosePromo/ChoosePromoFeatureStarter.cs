/*
 * Starts the choose-promo feature as a module. Start resolves the ControllerFactory from the
 * orchestrator's container, builds a ChoosePromoRootController bound to the orchestrator's root
 * view context, and adds it to the orchestrator. Dispose removes that same controller, and the
 * field that holds it is assigned only in Start.
 */
using Autofac;
using SF.Common.UI.Assets;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Misc.Utility;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.ChoosePromo;
using Messaging;

namespace BRITEVEX.ChoosePromo
{
    public class ChoosePromoFeatureStarter : IModuleStartable
    {
        private readonly ModulesOrchestrator _modulesOrchestrator;
        private ChoosePromoRootController _choosePromoRootController;

        public ChoosePromoFeatureStarter(ModulesOrchestrator modulesOrchestrator)
        {
            _modulesOrchestrator = modulesOrchestrator;
        }

        public void Start()
        {
            var controllerFactory = _modulesOrchestrator.ComponentContext.Resolve<ControllerFactory>();
            _choosePromoRootController = controllerFactory
                .CreateEx<ChoosePromoRootController>()
                .WithContext(_modulesOrchestrator.RootViewContext)
                .Build();
            _modulesOrchestrator.AddController(_choosePromoRootController);
        }

        public void Dispose()
        {
            _modulesOrchestrator.RemoveController(_choosePromoRootController);
        }
    }
}
