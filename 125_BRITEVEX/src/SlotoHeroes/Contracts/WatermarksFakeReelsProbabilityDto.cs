/*
 * Serializes a single probability value as a double under the key fakeReelsProbavility.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class WatermarksFakeReelsProbabilityDto : IFastSerializable
    {
        public double fakeReelsProbavility;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "fakeReelsProbavility", fakeReelsProbavility }
        };
    }
}
