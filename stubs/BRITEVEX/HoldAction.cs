// Stand-in for the framework's hold action (BRITEVEX.HoldAction): a counted lock. The first Hold runs the lock handler,
// the Release that balances the last Hold runs the unlock handler; IsReleased says nothing holds it.
using System;

namespace BRITEVEX
{
    public class HoldAction
    {
        private readonly Action _lockHandler;
        private readonly Action _unlockHandler;
        private int _holds;

        /// <summary>
        /// availabilityByDefault false: the owner is locked until it is released once (one hold is taken at the start,
        /// without running the lock handler).
        /// </summary>
        public HoldAction(Action lockHandler, Action unlockHandler, bool availabilityByDefault = true)
        {
            _lockHandler = lockHandler;
            _unlockHandler = unlockHandler;
            _holds = availabilityByDefault ? 0 : 1;
        }

        public bool IsReleased => _holds == 0;

        public void Hold()
        {
            if (_holds++ == 0)
                _lockHandler?.Invoke();
        }

        public void Release()
        {
            if (_holds == 0)
                return;
            if (--_holds == 0)
                _unlockHandler?.Invoke();
        }
    }
}
