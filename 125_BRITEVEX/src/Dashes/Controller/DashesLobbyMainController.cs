/*
 * Starts the feature's lobby-side child controllers when started. Unlike the machine set, it omits
 * the machine icon activation, auto-collect and failed-mission controllers.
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
    public class DashesLobbyMainController : DashesMainControllerBase
    {
        public DashesLobbyMainController(IControllerFactory controllerFactory)
            : base(controllerFactory)
        {
        }

        protected override void OnStart()
        {
            AddController<DashesRegularChallengesRecoveryController>();
            // IsLobby is set to true through AddController's configuration callback, so the super
            // challenges controller is built for the lobby.
            AddController<DashesSuperChallengesMainController>(c => c.IsLobby = true);
            AddController<DashesArenaActivationController>();
            AddController<DashesBarInfoPopupActivationController>();
            AddController<DashesAssetsController>();
            AddController<DashesBankLifeCycleController>();
            AddController<DashesBarRestoringController>();
            AddController<DashesBarMilestoneReachedController>();
        }
    }
}
