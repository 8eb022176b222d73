/*
 * Event that asks DefaultPayTableComponent to open the pay table.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.PayTable
{
    public class OpenPayTableEvent : IEvent
    {
    }
}
