/*
 * Starts the child controllers used while a machine is shown. These are the shared recovery,
 * arena, info popup, asset, bank and bar controllers, plus machine icon activation, regular
 * challenge auto-collect and failed-mission handling.
 */
using Autofac;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Bar.Controller;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.MachineIcon.Controller;
using BRITEVEX.Dashes.RegularChallenges.Controller;
using BRITEVEX.Dashes.SuperChallenges.Controller;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesMachineMainController : DashesMainControllerBase
    {
        public DashesMachineMainController(IControllerFactory controllerFactory) 
            : base(controllerFactory)
        {
        }

        protected override void OnStart()
        {
            AddController<DashesRegularChallengesRecoveryController>();
            // IsLobby is set to false through the configuration callback; this is the only
            // difference from the lobby's super challenges setup.
            AddController<DashesSuperChallengesMainController>(c => c.IsLobby = false);
            AddController<DashesArenaActivationController>();
            AddController<DashesBarInfoPopupActivationController>();
            // This and the next two controllers are added only in the machine context; the lobby
            // controller doesn't add them.
            AddController<DashesMachineIconActivationController>();
            AddController<DashesRegularChallengesAutoCollectController>();
            AddController<DashesRegularChallengesFailedMissionController>();
            AddController<DashesAssetsController>();
            AddController<DashesBankLifeCycleController>();
            AddController<DashesBarRestoringController>();
            AddController<DashesBarMilestoneReachedController>();
        }
    }
}
