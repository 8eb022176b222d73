/*
 * Carries a tab type number across the event bus under the dictionary key Type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.Contracts
{
    public class ChangeDashesTab : IFastSerializable, IFastDeserializable
    {
        public int Type;

        /// <summary>
        /// The cast requires a boxed int; a missing key or another value type throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data) => Type = (int) data["Type"];

        public IDictionary<string, object> Serialize()
        {
            var dictionary = new Dictionary<string, object>();
            dictionary["Type"] = Type;
            return dictionary;
        }
    }
}
