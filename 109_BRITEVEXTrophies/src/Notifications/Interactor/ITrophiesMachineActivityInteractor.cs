/*
 * Contract exposing an idle flag and a BecomeIdle event.
 */
using System;

namespace BRITEVEX.Trophies.Notifications.Interactor
{
    public interface ITrophiesMachineActivityInteractor
    {
        bool IsIdle { get; }
        event Action BecomeIdle;
    }
}
