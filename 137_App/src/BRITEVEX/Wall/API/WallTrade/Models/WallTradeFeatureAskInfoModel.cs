using System;

namespace BRITEVEX.Wall.API.WallTrade.Models
{
    /// <summary>
    /// A feature's trade state on the clan wall: when the player may ask next (UTC), its art, its ask limits and when
    /// the feature's trade ends (DateTime.MaxValue: never).
    /// </summary>
    public class WallTradeFeatureAskInfoModel : IFeatureAskModelInfo
    {
        public static readonly WallTradeFeatureAskInfoModel Empty =
            new WallTradeFeatureAskInfoModel(string.Empty, DateTime.MinValue, string.Empty, 0, 0, DateTime.MinValue);

        public WallTradeFeatureAskInfoModel(string featureName, DateTime nextAskTimestamp, string assetId, int maxActiveRequests,
            long coolDownMillis, DateTime featureExpirationTime)
        {
            FeatureName = featureName;
            NextAskTimestamp = nextAskTimestamp;
            AssetId = assetId;
            MaxActiveRequests = maxActiveRequests;
            CoolDownMillis = coolDownMillis;
            FeatureExpirationTime = featureExpirationTime;
        }

        public string FeatureName { get; }

        public DateTime NextAskTimestamp { get; }

        public string AssetId { get; }

        public int MaxActiveRequests { get; }

        public long CoolDownMillis { get; }

        public DateTime FeatureExpirationTime { get; }
    }
}
