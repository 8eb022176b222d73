/*
 * Describes which machines show which asset: SkuManiaMachinesDto wraps a flat list of asset and
 * machine pairs and serializes it for the event bus as an array of per-pair dictionaries.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using System.Linq;
    using EventBus.Events.Data;

    public class SkuManiaMachinesDto : IFastSerializable
    {
        /// <summary>
        /// One entry per machine id, so an asset shown on several machines appears in several
        /// entries; must be non-null when serialized.
        /// </summary>
        public SkuManiaMachineData[] Machines;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {
                    nameof(Machines),
                    Machines.Select(f => f.Serialize()).ToArray()
                }
            };
        }
    }

    public class SkuManiaMachineData : IFastSerializable
    {
        /// <summary>
        /// An int here, while the configuration DTO carries its asset id as a string.
        /// </summary>
        public int AssetId;
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {
                    nameof(AssetId),
                    AssetId
                },
                {
                    nameof(MachineId),
                    MachineId
                }
            };
        }
    }
}
