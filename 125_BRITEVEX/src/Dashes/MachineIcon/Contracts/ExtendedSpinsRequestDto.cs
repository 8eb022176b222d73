/*
 * Event-bus payload with X and Y coordinates stored under their field names. Deserialize unboxes
 * each value with (float), so a boxed double or any other type throws InvalidCastException.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.MachineIcon.Contracts
{
    public class ExtendedSpinsRequestDto : IFastDeserializable, IFastSerializable
    {
        public float X;
        public float Y;

        public void Deserialize(IDictionary<string, object> data)
        {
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
