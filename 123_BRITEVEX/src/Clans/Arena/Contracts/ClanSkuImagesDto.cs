/*
 * Serializes SKU-to-logo-URL pairs as an array of dictionaries, one per SkuToUrlDto; a null
 * SkuImagesList throws NullReferenceException.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanSkuImagesDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"SkuImagesList", SkuImagesList.Select(f => f.Serialize()).ToArray()}
            };
        }

        public SkuToUrlDto[] SkuImagesList;
    }
}
