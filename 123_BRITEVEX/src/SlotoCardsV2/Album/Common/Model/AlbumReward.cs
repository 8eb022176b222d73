/*
 * Immutable reward models for an album. AlbumReward holds the album-wide reward, an external
 * bundle id, per-set rewards and bundle rewards. Each SetReward describes one set's reward with
 * its bundles and benefit percentage. Each BundleReward pairs an SKU id with a value, and every
 * constructor only stores its arguments.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumReward
    {
        public AlbumReward(
            int albumId,
            double amount,
            string externalBundleId,
            IEnumerable<SetReward> setRewards,
            IEnumerable<BundleReward> bundleRewards)
        {
            AlbumId = albumId;
            Amount = amount;
            ExternalBundleId = externalBundleId;
            // Both sequences are stored by reference, so a lazily evaluated sequence is enumerated
            // again on each read.
            SetRewards = setRewards;
            BundleRewards = bundleRewards;
        }

        public int AlbumId { get; }

        [Obsolete("Use IAlbumRewardProvider.GetAlbumCoinsReward instead.")]
        public double Amount { get; }

        public string ExternalBundleId { get; }

        public IEnumerable<SetReward> SetRewards { get; }
        
        public IEnumerable<BundleReward> BundleRewards { get; }
    }

    public class SetReward
    {
        public int SetId { get; }

        [Obsolete("Use IAlbumRewardProvider.GetCoinsReward instead.")]
        public double Reward { get; }

        /// <summary>
        /// An array here, unlike the album-level enumerable, so it has a fixed length and can be
        /// indexed.
        /// </summary>
        public BundleReward[] BundleRewards { get; }
 
        public int BenefitPercentage { get; }
         
        public string ExternalBundleId { get; }

        public SetReward(int setId, double reward, BundleReward[] bundleRewards, int benefitPercentage, string externalBundleId)
        {
            SetId = setId;
            Reward = reward;
            BundleRewards = bundleRewards;
            BenefitPercentage = benefitPercentage;
            ExternalBundleId = externalBundleId;
        }
    }

    public class BundleReward
    {
        public BundleReward(
            int skuId,
            double value)
        {
            SkuId = skuId;
            Value = value;
        }

        public int SkuId { get; }
        
        public double Value { get; }
    }
}
