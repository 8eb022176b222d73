/*
 * Event-bus payload with two float coordinates keyed by field name; the failed-mission controller
 * passes it unchanged to the extended-spins tooltip.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
    public class ExtendedSpinsRequestDto : IFastDeserializable, IFastSerializable
    {
        public float X;
        public float Y;
        public void Deserialize(IDictionary<string, object> data)
        {
            // Unboxing needs exactly float values; a boxed double here would throw.
            X = (float) data[nameof(X)];
            Y = (float) data[nameof(Y)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(X), X},
                {nameof(Y), Y}
            };
        }
    }
}
