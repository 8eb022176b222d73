/*
 * Event-bus payload with an amount and an expiration, written and read under keys equal to the
 * field names, so Serialize and Deserialize round-trip.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
    public class DashesRegularChallengesDataDto : IFastDeserializable, IFastSerializable
    {
        public int Amount;
        public long Expiration;
        public void Deserialize(IDictionary<string, object> data)
        {
            // Direct unboxing needs exactly int and long values; a missing key or another boxed
            // numeric type throws.
            Amount = (int) data[nameof(Amount)];
            Expiration = (long) data[nameof(Expiration)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Amount), Amount},
                {nameof(Expiration), Expiration}
            };
        }
    }
}
