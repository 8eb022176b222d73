/*
 * Carries a watermark's asset id, low and high bet, and per-range fake-reel probabilities, and
 * flattens them into a string-keyed dictionary for the event bus.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using System.Linq;
    using EventBus.Events.Data;

    public class SkuManiaConfigurationDto : IFastSerializable
    {
        public string AssetsId;
        public SkuManiaFakeReelsProbabilityDto[] FakeReelsProbabilities;
        public double LowBet;
        public double HighBet;

        /// <summary>
        /// Keys are the field names; each probability entry is serialized in turn, so
        /// FakeReelsProbabilities must be non-null or Select throws.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(AssetsId), AssetsId },
                { nameof(LowBet), LowBet },
                { nameof(HighBet), HighBet },
                { nameof(FakeReelsProbabilities), FakeReelsProbabilities.Select(f => f.Serialize()).ToArray() }
            };
        }
    }
}
