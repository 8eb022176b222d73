/*
 * Reads the openedFrom string that the payment controller logs for both the info page opened and
 * closed events.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class SlotoBucksInfoPageDto : IFastDeserializable
    {
        public string openedFrom;

        public void Deserialize(IDictionary<string, object> data)
        {
            openedFrom = (string)data["openedFrom"];
        }
    }
}
