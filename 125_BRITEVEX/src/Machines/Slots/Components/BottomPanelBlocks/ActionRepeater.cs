/*
 * Runs an action on each elapsed tick of a supplied timer until a cancel predicate returns true,
 * at which point the timer stops itself; Start and Stop only forward to the timer.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using Monosyne;

    public class ActionRepeater
    {
        private readonly Action _action;

        private readonly Func<bool> _cancelCondition;

        private readonly GameTimer _timer;

        public ActionRepeater(GameTimer timer, Action action, Func<bool> cancelCondition)
        {
            this._action = action;
            this._cancelCondition = cancelCondition;
            this._timer = timer;
            // The timer is stopped before the handler is attached, so nothing runs until Start is
            // called.
            this._timer.Stop();
            this._timer.Elapsed += this.Execute;
        }

        public void Start()
        {
            this._timer.Start();
        }

        public void Stop()
        {
            this._timer.Stop();
        }

        private void Execute()
        {
            // The predicate is checked before the action on every tick, so a tick that finds it
            // true stops the timer without running the action.
            if (this._cancelCondition())
            {
                this._timer.Stop();
            }
            else
            {
                this._action();
            }
        }
    }
}
