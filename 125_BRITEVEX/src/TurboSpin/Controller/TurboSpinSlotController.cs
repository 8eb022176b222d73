/*
 * Speeds the game up while the controller runs. OnStart sets the game's time scale to the
 * configured speed multiplier, and OnStop sets it back to TimeScaleDefault.
 */
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.TurboSpin.Settings;

namespace BRITEVEX.TurboSpin.Controller
{
    public class TurboSpinSlotController : ControllerBase
    {
        /// <summary>
        /// Written on stop as a fixed value; the time scale in effect before OnStart is not stored.
        /// </summary>
        private const float TimeScaleDefault = 1f; 
        private readonly Game _game;
        private readonly TurboSpinSettings _settings;

        public TurboSpinSlotController(TurboSpinSettings settings, Game game)
        {
            _game = game;
            _settings = settings;
        }

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _game.TimeScale = _settings.SpeedMultiplier;
        }

        protected override void OnStop()
        {
            _game.TimeScale = TimeScaleDefault;
        }

        protected override void OnDispose()
        {
        }
    }
}
