/*
 * Sets up the free-spin background at startup. When "AddInitAnimationsEvent" arrives and the next
 * spin is a free spin (the first one or a later one), it sets the free-spin background and
 * dispatches "SwitchEngineEvent". Every other event goes to the base component.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game466.Slot.MultiGameField
{
    public class OpenSesameFreeSpinsBackgroundComponent : MultiEngineFreespinsBackgroundComponentV3
    {
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                if (CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin || CurrentResponse.Spin.NextSpinWillBeFreeSpin)
                {
                    SetFreeSpinBg();
                    var dispatchEventCommand = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("SwitchEngineEvent", null));
                    dispatchEventCommand.Execute();
                }
                // Returns false for this event whether or not the free-spin branch ran, and never
                // passes it to the base handler.
                return false;
            }
            return base.HandleEvent(e);
        }
    }
}
