/*
 * Holds one range's fake-reel probabilities together with that range's position in the server
 * list, and serializes both fields under their own names.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using EventBus.Events.Data;

    public class SkuManiaFakeReelsProbabilityDto : IFastSerializable
    {
        public int RangeIndex;
        /// <summary>
        /// Values are fractions, because the controller divides the server's percentages by 100
        /// before storing them.
        /// </summary>
        public float[] Probabilities;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(RangeIndex), RangeIndex },
                { nameof(Probabilities), Probabilities }
            };
        }
    }
}
