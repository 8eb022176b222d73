/*
 * Event-bus payload carrying a challenge description, read from the entry keyed by the field name;
 * the class has no serialize step.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
    public class CurrentChallengeData : IFastDeserializable
    {
        public string Description;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            Description = (string) data[nameof(Description)];
        }
    }
}
