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
        /// Nothing holds it at first. availabilityByDefault: the owner is made available (the unlock handler runs) at
        /// once; without it, the handlers run only on holds and releases.
        /// </summary>
        public HoldAction(Action lockHandler, Action unlockHandler, bool availabilityByDefault = true)
        {
            _lockHandler = lockHandler;
            _unlockHandler = unlockHandler;
            if (availabilityByDefault)
                _unlockHandler?.Invoke();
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
