/*
 * Reads ItemsAmount from an event payload dictionary. The unboxing cast needs a boxed int under
 * that key; any other type throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MAAS.Machines.Contracts
{
    public class FirstFlyIconWatermarkLandedDto : IFastDeserializable
    {
        public int ItemsAmount;

        public void Deserialize(IDictionary<string, object> data)
        {
            ItemsAmount = (int)data["ItemsAmount"];
        }
    }
}
