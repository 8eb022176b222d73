// Stand-in for the reel engine's wait action: runs until someone sets Skip (a handler that got it with an event
// sets it when it is done).
using Monosyne.Actions.Interval;

namespace ReelsEngine.BaseGame
{
    public class WaitAction : AbstractIntervalAction
    {
        public bool Skip { get; set; }

        public override void Begin()
        {
            base.Begin();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => Skip;
    }
}
