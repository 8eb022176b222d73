/*
 * Reads a probability under the key fakeReelsProbavility, spelled as it stands; the value must be
 * a boxed double, so an int throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class WatermarksFakeReelsProbabilityDto : IFastDeserializable
    {
        public double fakeReelsProbavility;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            fakeReelsProbavility = (double)data["fakeReelsProbavility"];
        }
    }
}
