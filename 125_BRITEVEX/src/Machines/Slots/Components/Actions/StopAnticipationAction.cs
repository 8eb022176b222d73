/*
 * Stops the anticipation animation on every reel listed for each anticipation icon, all within one
 * action; with no activator it does nothing.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class StopAnticipationAction : BaseAction
    {
        private readonly ReelEngine _engine;
        private readonly IReelAnimationActivator _anticipatorActivator;
        private readonly IAnticipationConfig _config;

        public StopAnticipationAction(ReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config)
        {
            _engine = engine;
            _anticipatorActivator = anticipatorActivator;
            _config = config;
        }

        protected override AbstractIntervalAction Build()
        {
            return new FuncIntervalAction(() =>
            {
                // The null check happens when the action runs, so a missing activator makes it a
                // no-op instead of a failure.
                if (_anticipatorActivator == null)
                {
                    return;
                }
                var allReels = _engine.ReelConfig.ReelCount;
                var anticipationIcons = _config.AnticipationIcons.Length;
                for (int reelId = 0; reelId < allReels; ++reelId)
                {
                    for (int index = 0; index < anticipationIcons; index++)
                    {
                        // A reel gets one Stop call for each anticipation index whose
                        // AnticipationReels entry contains it; e.g. reel 2 listed under indexes 0
                        // and 1 gets two calls. AnticipationReels needs at least as many entries
                        // as AnticipationIcons.
                        if (System.Array.IndexOf(_config.AnticipationReels[index], reelId) != -1)
                        {
                            _anticipatorActivator.Stop(new ReelActivatorParameters(reelId, index, -1, index));
                        }
                    }
                }
            }, true);
        }
    }
}
