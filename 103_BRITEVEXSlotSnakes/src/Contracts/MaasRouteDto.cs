/*
 * Turns one nullable route string into a one-entry dictionary keyed "route". A null route is
 * stored as a null value.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class MaasRouteDto : IFastSerializable
    {
        [CanBeNull] public string route;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "route", route }
            };
        }
    }
}
