/*
 * On start, adds the regular challenges external communication controller as the only child of
 * this controller.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.RegularChallenges.Controller;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesExternalCommunicationController : DashesMainControllerBase
    {
        public DashesExternalCommunicationController(IControllerFactory controllerFactory) : base(controllerFactory)
        {
        }

        protected override void OnStart()
        {
            AddController<DashesRegularChallengesExternalCommunicationController>();
        }
    }
}
