/*
 * Serializes the packages as one "Packages" entry holding an array of each PackageItem's
 * dictionary, in order; a null Packages throws from Select.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class SlotoCardsPackagesDto: IFastSerializable
    {
        public PackageItem[] Packages;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Packages), Packages.Select(f => f.Serialize()).ToArray()}
            };
        }
    }
}
