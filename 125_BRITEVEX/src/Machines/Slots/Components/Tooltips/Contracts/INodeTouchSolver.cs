/*
 * Disposable source of a single event that is raised when a click lands anywhere.
 */
using BRITEVEX.Machines.Utils;
using System;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface INodeTouchSolver : IDisposable
    {
        event Action AnywhereClicked;
    }
}
