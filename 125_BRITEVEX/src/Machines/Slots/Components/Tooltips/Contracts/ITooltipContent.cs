/*
 * Disposable tooltip body with bounds: Initialize sets it up, SetInfo fills it, and Load loads it
 * asynchronously; it also gives an interval animation for waiting in a named state or for changing
 * to one.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface ITooltipContent : IRectangle, IDisposable
    {
        void Initialize(TooltipInitializeContext initializeContext);
        AbstractIntervalAction GetWaitStateAnimation(string state);
        AbstractIntervalAction GetChangeStateAnimation(string state);
        void SetInfo(ITooltipDto dto);
        Task Load();
    }
}
