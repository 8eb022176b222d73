/*
 * Reports clicks around tooltips: a click anywhere, or a click on one tooltip, whose string id the
 * event carries; it is set up through Initialize.
 */
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using System;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface ITooltipTouchSolver : IDisposable
    {
        event System.Action AnywhereClicked;
        event System.Action<string> TooltipClicked;

        void Initialize(TooltipInitializeContext initializeContext);
    }
}
