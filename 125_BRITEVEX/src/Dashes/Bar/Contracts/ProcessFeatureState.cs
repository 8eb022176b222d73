/*
 * A serialise-only payload that sends the feature enabled flag under the key "isEnable", which is
 * taken from the field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Newtonsoft.Json;

namespace BRITEVEX.Dashes.Bar.Contracts
{
    public class ProcessFeatureState : IFastSerializable
    {
        public bool isEnable;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(isEnable), isEnable}
            };
        }
    }
}
