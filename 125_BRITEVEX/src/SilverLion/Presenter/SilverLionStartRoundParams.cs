/*
 * Groups everything a round needs in order to start into one immutable object. That covers the
 * round durations, the bowl progress cap, the tap callback, extra scene nodes keyed by integer,
 * and the premium flag.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SilverLion.Presenter
{
    public class SilverLionStartRoundParams
    {
        public readonly Action TapAction;
        public readonly int RoundTime;
        public readonly int AdditionalRoundTime;
        public readonly int AdditionalPromoRoundTime;
        public readonly int MaxBowlProgressSize;
        public readonly bool IsPremiumRound;
        /// <summary>
        /// The caller's dictionary reference is stored, not copied, so entries the caller adds or
        /// removes later remain visible through this field.
        /// </summary>
        public readonly System.Collections.Generic.Dictionary<int, AbstractNode> AdditionalSku;

        public SilverLionStartRoundParams(int roundTime, int additionalRoundTime, int maxBowlProgressSize,
                                          Action tapAction, 
                                          System.Collections.Generic.Dictionary<int, AbstractNode> additionalSku,
                                          bool isPremiumRound, int additionalPromoRoundTime)
        {
            MaxBowlProgressSize = maxBowlProgressSize;
            TapAction = tapAction;
            AdditionalSku = additionalSku;
            IsPremiumRound = isPremiumRound;
            AdditionalPromoRoundTime = additionalPromoRoundTime;
            RoundTime = roundTime;
            AdditionalRoundTime = additionalRoundTime;
        }
    }
}
