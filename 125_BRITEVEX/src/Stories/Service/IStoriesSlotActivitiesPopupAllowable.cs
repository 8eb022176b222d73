/*
 * Gates stories popups on slot activity. CanBeShown reports the current state, and events signal
 * when showing, locking or an overlay becomes allowed.
 */
using System;

namespace BRITEVEX.Stories.Service
{
    public interface IStoriesSlotActivitiesPopupAllowable
    {
        event Action ShowingAllowed;
        bool CanBeShown { get; }
    }

    public interface IStoriesSlotActivitiesSpinLockAllowable : IStoriesSlotActivitiesPopupAllowable
    {
        event Action LockAllowed;
        event Action OverlayAllowed;
    }
}
