/*
 * Carries a tag and value string pair and maps it to and from a dictionary under the keys "tag"
 * and "value", so Serialize output can be fed back to Deserialize.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class DataWithTagDto : IFastDeserializable, IFastSerializable
    {
        public string tag;
        public string value;

        /// <summary>
        /// Both keys are required: a missing key throws KeyNotFoundException and a non-string value
        /// throws InvalidCastException.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            tag = (string)data["tag"];
            value = (string)data["value"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "tag", tag },
                { "value", value }
            };
        }
    }
}
