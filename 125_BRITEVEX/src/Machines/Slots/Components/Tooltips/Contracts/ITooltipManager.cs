/*
 * Addresses tooltips by string id: Show one with a payload, Hide one, HideAll, or read one's
 * state; Initialize sets it up and the manager is disposable.
 */
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using System;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Contracts
{
    public interface ITooltipManager : IDisposable
    {
        void Initialize(TooltipInitializeContext initializeContext);
        void Show(string id, ITooltipDto payload);
        void Hide(string id);
        void HideAll();

        TooltipState GetState(string id);
    }
}
