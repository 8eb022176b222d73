using System;

namespace BRITEVEX.Wall.API.WallTrade.Models
{
    /// <summary>
    /// The result of an ask on the clan wall: when the next ask is allowed (UTC). The failures are fixed instances that
    /// callers compare by reference.
    /// </summary>
    public class WallTradeFeatureAskModel
    {
        public static readonly WallTradeFeatureAskModel Empty = new WallTradeFeatureAskModel(DateTime.MinValue);
        public static readonly WallTradeFeatureAskModel UserNotInClanError = new WallTradeFeatureAskModel(DateTime.MinValue);
        public static readonly WallTradeFeatureAskModel CoolDownIsActiveError = new WallTradeFeatureAskModel(DateTime.MinValue);

        public WallTradeFeatureAskModel(DateTime timeToNextAskUtc)
        {
            TimeToNextAskUtc = timeToNextAskUtc;
        }

        public DateTime TimeToNextAskUtc { get; }
    }
}
