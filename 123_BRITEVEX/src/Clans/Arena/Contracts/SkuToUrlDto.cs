/*
 * Serializes one SKU id with its logo URL; the id is boxed as a long, so readers must unbox it as
 * long.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class SkuToUrlDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"SkuId", SkuId},
                {"LogoUrl", LogoUrl}
            };
        }

        public long SkuId;
        public string LogoUrl;
    }
}
