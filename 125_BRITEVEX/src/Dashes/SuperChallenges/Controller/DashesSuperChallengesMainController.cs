/*
 * Starts the super challenge child controllers when the feature setting is on. The lobby gets the
 * base lifecycle controller, any other context gets the machine variant, and the recovery
 * controller is added in both cases.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.SuperChallenges.Settings;

namespace BRITEVEX.Dashes.SuperChallenges.Controller
{
    public class DashesSuperChallengesMainController : DashesMainControllerBase
    {
        private readonly DashesSuperChallengesSettings _settings;
        /// <summary>
        /// Must be set before OnStart runs, since it is read only there to pick the lifecycle
        /// controller.
        /// </summary>
        public bool IsLobby = false;

        public DashesSuperChallengesMainController(IControllerFactory controllerFactory, DashesSuperChallengesSettings settings)
            : base(controllerFactory)
        {
            _settings = settings;
        }

        protected override void OnStart()
        {
            // With the feature off, no child controllers are added, so none of the super challenge
            // flows run.
            if (!_settings.IsFeatureEnabled)
            {
                return;
            }

            if (IsLobby)
            {
                AddController<DashesSuperChallengesLifeCycleController>();
            }
            else
            {
                AddController<DashesSuperChallengesMachineLifeCycleController>();
            }

            AddController<DashesSuperChallengesRecoveryController>();
        }
    }
}
