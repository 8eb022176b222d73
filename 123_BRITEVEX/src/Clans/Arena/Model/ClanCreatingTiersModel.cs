/*
 * Moves a loyalty tier up or down within an ordered tier array and refuses to go above the given
 * maximum tier. A tier not found in the array, or a move past either end, returns the current tier
 * unchanged.
 */
using System;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClanCreatingTiersModel
    {
        private readonly LoyaltyStatus[] _tiers;
        private readonly LoyaltyStatus _maxTier;

        public ClanCreatingTiersModel(LoyaltyStatus[] tiers, LoyaltyStatus maxTier)
        {
            _tiers = tiers;
            _maxTier = maxTier;
        }

        private LoyaltyStatus MinTier => _tiers[0];

        public LoyaltyStatus GetNextTier(LoyaltyStatus currentTier)
        {
            var currentTierIndex = Array.IndexOf(_tiers, currentTier);
            if (currentTierIndex >= 0 && currentTierIndex != _tiers.Length -1)
            {
                var nextTier = _tiers[currentTierIndex + 1];
                // Compares enum values, not array positions: if the next array entry's value is
                // above _maxTier, the current tier is kept.
                if (nextTier <= _maxTier)
                {
                    return nextTier;
                }
            }

            return currentTier;
        }
        
        public LoyaltyStatus GetPreviousTier(LoyaltyStatus currentTier)
        {
            var currentTierIndex = Array.IndexOf(_tiers, currentTier);
            if (currentTierIndex <= 0)
            {
                return currentTier;
            }
            
            var nextTier = _tiers[currentTierIndex - 1];
            // MinTier is just the first array entry, so this only rejects an earlier entry whose
            // enum value is below that first one.
            if (nextTier >= MinTier)
            {
                return nextTier;
            }
            
            return currentTier;
        }
    }
}
