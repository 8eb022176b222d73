/*
 * Event payload holding a slot id, and Deserialize throws when the key is missing or its value is
 * not a boxed int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace ResourceSelector.Contracts
{
    public class SlotResourceSelectorArg : IFastDeserializable
    {
        public int SlotId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            SlotId = (int) data["SlotId"];
        }
    }
}
