/*
 * Reads auction deep link parameters from a string-keyed dictionary and falls back to defaults
 * when a value is missing or cannot be parsed. Each value is turned into text with ToString before
 * parsing, so it may arrive as a string or as a boxed value. Price and initial bid are derived
 * from base coins.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsDeepLinkRequestModel : IFastDeserializable
    {
        public const string FlowIdKey = "flow_id";
        public const string BiddersKey = "bidders";
        public const string CoinsKey = "coins";
        public const string SkuKey = "sku";
        
        public int FlowId { get; private set; }
        public int BiddersAmount { get; private set; }
        public double BaseCoins { get; private set; }
        public bool ShouldAddSku { get; private set; }
        /// <summary>
        /// A quarter of base coins: the default 5,000,000 gives 1,250,000 here and 250,000 for
        /// InitialBid.
        /// </summary>
        public double EstimatedPrice { get { return BaseCoins * 0.25; } }
        public double InitialBid { get { return BaseCoins * 0.05; } }

        public void Deserialize(IDictionary<string, object> data)
        {
            // The casts truncate fractions, so bidders "12.7" becomes 12; a missing flow id
            // becomes 0.
            FlowId = (int) GetNumberValue(data, FlowIdKey);
            BiddersAmount = (int) GetNumberValue(data, BiddersKey, 10);
            BaseCoins = GetNumberValue(data, CoinsKey, 5 * 1000000);
            ShouldAddSku = GetBooleanValue(data, SkuKey);
        }

        private double GetNumberValue(IDictionary<string, object> data, string key, double defaultVal = 0)
        {
            object rawValue;
            double value;
            return data.TryGetValue(key, out rawValue) && double.TryParse(rawValue.ToString(), out value) ? value : defaultVal;
        }

        private bool GetBooleanValue(IDictionary<string, object> data, string key)
        {
            object rawValue;
            bool value;
            // Only a parsable true returns true; a missing key, "1" or "yes" all give false.
            return data.TryGetValue(key, out rawValue) && bool.TryParse(rawValue.ToString(), out value) && value;
        }
    }
}
