/*
 * Pairs a sku id with its logo URL. The sku value must be boxed as a long, because unboxing any
 * other numeric type to long throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class SkuToUrlDto : IFastDeserializable
    {
        public long SkuId;
        public string LogoUrl;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            SkuId = (long) data[nameof(SkuId)];
            LogoUrl = (string) data[nameof(LogoUrl)];
        }
    }
}
