/*
 * One disposable tooltip with an Id, bounds, configuration and state; Initialize sets it up, and
 * Show with a payload and Hide drive it.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface ITooltip : IRectangle, IDisposable
    {
        string Id { get; }
        Types.TooltipConfiguration Configuration { get; }
        Types.TooltipState State { get; }
        bool IsActive { get; }

        void Initialize(Types.TooltipInitializeContext initializeContext);
        void Show(ITooltipDto payload);
        void Hide();
    }
}
