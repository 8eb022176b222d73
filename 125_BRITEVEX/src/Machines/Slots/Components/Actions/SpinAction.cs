/*
 * Builds the spin start as a sequence: for each reel in turn it waits SpinStartDelay and then
 * starts that reel. The sequence ends only when the engine raises its SlotsAccelerated event.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class SpinAction : BaseAction
    {
        private readonly ReelEngine _engine;
        private readonly ISpinConfig _spinConfig;

        public SpinAction(ReelEngine engine, ISpinConfig spinConfig)
        {
            _engine = engine;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < _engine.InternalConfig.ReelCount; i++)
            {
                actions.Add(new DelayAction(_spinConfig.SpinStartDelay));
                actions.Add(Spin(i));
            }
            // WaitForAction subscribes in its constructor, which runs while Build runs, so the
            // event is caught even if it fires before the sequence reaches this step.
            actions.Add(new WaitForAction(_engine, "SlotsAccelerated"));
            return new SequenceInterval(actions);
        }

        /// <summary>
        /// Velocity is (0, SpinSpeed × Directions[reel]); e.g. speed 2000 and direction -1 gives
        /// (0, -2000). Directions needs an entry for every reel index.
        /// </summary>
        protected AbstractIntervalAction Spin(int reel)
        {
            return new FuncIntervalAction(() => { _engine.Start(reel, new Vector2D(0, _spinConfig.SpinSpeed*_spinConfig.Directions[reel]), _spinConfig.AccelerationDuration); }, true);
        }
    }
}
