/*
 * Shows the both-sides free-spins indicator each time an event arrives from
 * MedusaEventDispatcherComponent.
 */
using Core.Controllers.Infra.Events.EventHandling;
using Messaging;
using Monosyne.Events;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game495.FreeSpins
{
    public class Medusa2FreeSpinsIndicatorComponent : BothSidesFreeSpinsIndicatorComponent
    {
        [EventSubscribe(typeof(MedusaEventDispatcherComponent), true)]
        private void OnFeatureData(Event e)
        {
            ShowIndicator();
        }
    }
}
