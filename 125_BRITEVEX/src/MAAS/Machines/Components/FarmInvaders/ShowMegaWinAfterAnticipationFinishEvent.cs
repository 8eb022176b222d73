/*
 * Marker event with no data; FarmInvadersPostponedConditionComponent handles it only while
 * anticipation is active.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class ShowMegaWinAfterAnticipationFinishEvent : IEvent
    {
        
    }
}
