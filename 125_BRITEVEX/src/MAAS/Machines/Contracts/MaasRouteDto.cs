/*
 * Reads the route string from an event payload. The cast accepts null or a string and throws for
 * any other type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MAAS.Machines.Contracts
{
    public class MaasRouteDto : IFastDeserializable
    {
        public string route;

        public void Deserialize(IDictionary<string, object> data)
        {
            route = (string)data["route"];
        }
    }
}
