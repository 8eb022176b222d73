/*
 * Root controller of the feature: on initialize it registers the hero games and then starts
 * recovery, and on dispose it shuts recovery down; start and stop do nothing.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.ElevatorMiniGame.Common.Configuration;
using BRITEVEX.ElevatorMiniGame.Common.Recovery;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    public class ElevatorMiniGameController : ControllerBase
    {
        private readonly IElevatorMiniGameHeroRegistrator _heroRegistrator;
        private readonly IElevatorMiniGameRecovery _recovery;

        public ElevatorMiniGameController(IElevatorMiniGameHeroRegistrator heroRegistrator,
            IElevatorMiniGameRecovery recovery)
        {
            _heroRegistrator = heroRegistrator;
            _recovery = recovery;
        }

        protected override void OnInitialize()
        {
            // Hero games are registered before recovery is initialized; DeInitialize on dispose is
            // the counterpart of this Initialize.
            _heroRegistrator.RegisterHeroGames();
            _recovery.Initialize();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _recovery.DeInitialize();
        }
    }
}
