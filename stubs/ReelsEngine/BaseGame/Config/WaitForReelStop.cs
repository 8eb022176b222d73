// Stand-in for the reel engine's wait for one reel (ReelsEngine.BaseGame.Config.WaitForReelStop): done once the engine
// reports that reel stopped after the action began.
using Monosyne.Actions.Interval;

namespace ReelsEngine.BaseGame.Config
{
    public class WaitForReelStop : AbstractIntervalAction
    {
        private readonly ReelEngine _engine;
        private readonly int _reelId;
        private bool _stopped;

        public WaitForReelStop(ReelEngine engine, int reelId)
        {
            _engine = engine;
            _reelId = reelId;
        }

        public override void Begin()
        {
            base.Begin();
            _stopped = false;
            _engine.ReelStoped += OnReelStopped;
        }

        public override void End()
        {
            _engine.ReelStoped -= OnReelStopped;
            base.End();
        }

        private void OnReelStopped(int reel)
        {
            if (reel == _reelId)
                _stopped = true;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _stopped;
    }
}
