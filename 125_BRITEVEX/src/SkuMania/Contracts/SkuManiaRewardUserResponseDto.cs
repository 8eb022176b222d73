/*
 * Reports whether a reward confirmation succeeded, readable from and writable to an event-bus
 * dictionary under the key Success.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using EventBus.Events.Data;

    public class SkuManiaRewardUserResponseDto : IFastDeserializable, IFastSerializable
    {
        public bool Success;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The unboxing cast throws if the key holds anything but a boxed bool.
            Success = (bool)data[nameof(Success)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {
                    nameof(Success),
                    Success
                },
            };
        }
    }
}
