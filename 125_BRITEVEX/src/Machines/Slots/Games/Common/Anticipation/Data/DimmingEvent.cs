/*
 * Event carrying the id of an outside dimming request. The constructor rejects a null or empty id
 * with an exception, so Id is never empty.
 */
using System;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
    /// <summary>
    /// Event that indicates about dimming from outside.
    /// </summary>
    public class DimmingEvent : IEvent
    {
        public readonly string Id;
        
        public DimmingEvent(string id)
        {
            if(String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("DimmingEvent - Parameter 'id' can't be null or empty");
            }
            Id = id;
        }
    }
}
