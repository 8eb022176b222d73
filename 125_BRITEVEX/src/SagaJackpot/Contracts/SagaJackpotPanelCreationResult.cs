/*
 * Reports whether a jackpot panel was created, serialized as a dictionary keyed by the field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.Contracts
{
    public class SagaJackpotPanelCreationResult : IFastSerializable, IFastDeserializable
    {
        public bool IsCreatedSuccessfully;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Unboxing requires the stored object to be a bool; a missing key throws.
            IsCreatedSuccessfully = (bool)data[nameof(IsCreatedSuccessfully)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(IsCreatedSuccessfully), IsCreatedSuccessfully}
            };
        }
    }
}
