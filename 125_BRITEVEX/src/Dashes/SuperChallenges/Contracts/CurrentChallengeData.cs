/*
 * Event bus payload holding one description, converted to and from a dictionary keyed by the field
 * name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.SuperChallenges.Contracts
{
    public class CurrentChallengeData : IFastSerializable, IFastDeserializable
    {
        public string Description;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The key must be present and its value a string or null; a missing key or another
            // type throws.
            Description = (string)data[nameof(Description)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
                   {
                       {nameof(Description), Description}
                   };
        }
    }
}
