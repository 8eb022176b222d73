// Stand-in for the framework's hold action (BRITEVEX.HoldAction): a counted lock. The first Hold runs the lock handler,
// the Release that balances the last Hold runs the unlock handler; IsReleased says nothing holds it. An owner available by
// default is made available by a Release that finds nothing held too (the bottom panel shows itself by one on its start).
using System;

namespace BRITEVEX
{
    public class HoldAction
    {
        private readonly Action _lockHandler;
        private readonly Action _unlockHandler;
        private readonly bool _availabilityByDefault;
        private int _holds;

        /// <summary>
        /// Nothing holds it at first. availabilityByDefault: the owner is made available (the unlock handler runs) at
        /// once; without it, the handlers run only on holds and releases.
        /// </summary>
        public HoldAction(Action lockHandler, Action unlockHandler, bool availabilityByDefault = true)
        {
            _lockHandler = lockHandler;
            _unlockHandler = unlockHandler;
            _availabilityByDefault = availabilityByDefault;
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
            {
                if (_availabilityByDefault)
                    _unlockHandler?.Invoke();
                return;
            }
            if (--_holds == 0)
                _unlockHandler?.Invoke();
        }
    }
}
