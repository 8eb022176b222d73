/*
 * Reads the isEnable flag from event data; the stored value must be a boxed bool.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.Contracts
{
    public class ProcessFeatureState : IFastDeserializable
    {
        public bool isEnable;

        public void Deserialize(IDictionary<string, object> data) => isEnable = (bool) data["isEnable"];
    }
}
