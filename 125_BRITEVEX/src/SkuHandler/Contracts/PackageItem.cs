/*
 * Package reference serialized as a single entry keyed "PackageId"; SlotoCardsPackagesDto nests
 * these in its Packages array.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class PackageItem: IFastSerializable
    {
        public string PackageId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(PackageId), PackageId}
            };
        }
    }
}
