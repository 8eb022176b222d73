/*
 * Tells the slot which reel positions to mark for a SkuMania spin and whether that spin carries a
 * reward, converting to and from event-bus dictionaries.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using EventBus.Events.Data;

    public class SkuManiaWatermarkSpinDto : IFastDeserializable, IFastSerializable
    {
        public int[] Positions;
        public bool WithReward;

        public void Deserialize(IDictionary<string, object> data)
        {
            WithReward = (bool)data[nameof(WithReward)];
            // Positions must be stored as an int array, since a list or an object array makes this
            // cast throw; WithReward is already set by then.
            Positions = (int[])data[nameof(Positions)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {
                    nameof(WithReward),
                    WithReward
                },
                {
                    nameof(Positions),
                    Positions
                }
            };
        }
    }
}
