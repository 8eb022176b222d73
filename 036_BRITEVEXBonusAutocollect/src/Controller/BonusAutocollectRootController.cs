/*
 * Ties automatic bonus collection to the controller lifecycle: initializing the controller
 * subscribes the service to bonus changes, disposing it unsubscribes, and start and stop do
 * nothing.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.BonusAutocollect.Service;

namespace BRITEVEX.BonusAutocollect.Controller
{
    internal class BonusAutocollectRootController : ControllerBase
    {
        private readonly IBonusAutocollectService _bonusAutocollectService;


        public BonusAutocollectRootController(IBonusAutocollectService bonusAutocollectService)
        {
            _bonusAutocollectService = bonusAutocollectService;
        }

        protected override void OnInitialize()
        {
            _bonusAutocollectService.StratHandleRecovery();
        }

        /// <summary>
        /// Must pair with OnInitialize so the handler is not left attached to the user bonus
        /// service after disposal.
        /// </summary>
        protected override void OnDispose()
        {
            _bonusAutocollectService.StopHandleRecovery();
        }

        protected override void OnStart() {  }

        protected override void OnStop() {  }
    }
}
