/*
 * Event-bus payload carrying the progress value the failed-mission controller checks for
 * spins-extension eligibility, keyed by field name both ways.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
    public class ExtendedSpinsPageRequestDto : IFastDeserializable, IFastSerializable
    {
        public int Progress;
        public void Deserialize(IDictionary<string, object> data)
        {
            Progress = (int) data[nameof(Progress)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> {{nameof(Progress), Progress}};
        }
    }
}
