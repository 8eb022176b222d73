/*
 * Holds the state of one pachinko game. Buckets, reward pins, mode and ids are fixed, while the
 * ball list and the reward totals stay writable. The derived ball properties scan Balls on each
 * read, so they follow whatever array is currently assigned. Optional diff data, made up of
 * changed bucket indexes and replacement pins, lets GetBucketCoinsReward and GetRewardsPins return
 * alternate values when called with withBase.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Pachinko.Service.Dto;
using BRITEVEX.Pachinko.Service.Model.Builder;

namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoGameModel
    {
        public readonly PachinkoBucketModel[] Buckets;
        public readonly PachinkoRewardPinModel[] RewardPins;
        public readonly PachinkoGameMode GameMode;
        public readonly string GameId;
        public readonly string BoardType;
        /// <summary>
        /// These fields and TotalCoinsReward can be reassigned after construction. The properties
        /// below re-read Balls on each call.
        /// </summary>
        public PachinkoBallModel[] Balls;
        public PachinkoRewardModel[] WonRewards;
        public PachinkoRewardModel[] LastDropBucketRewards;
        public PachinkoRewardModel[] LastDropPinRewards;
        public double TotalCoinsReward;
        /// <summary>
        /// Returns the last dropped ball in array order, or null while none has dropped.
        /// </summary>
        public PachinkoBallModel LastDroppedBall => Balls.LastOrDefault(b => b.Dropped);
        /// <summary>
        /// An empty ball array also gives true, since All over no items is true.
        /// </summary>
        public bool WasLastBallDropped => Balls.All(b => b.Dropped);
        public int NotDroppedBallsAmount => Balls.Count(b => !b.Dropped);

        /// <summary>
        /// The diff data stays null unless the caller passes it; Empty leaves both lists null.
        /// </summary>
        public int[] BucketsDiffIndexes { get;}
        public int AdditionalJackpotBalls { get; }
        public PachinkoRewardPinModel[] PinsDiff { get; }
        public bool HasDiff { get; }

        public PachinkoGameModel(PachinkoBallModel[] balls, PachinkoBucketModel[] buckets, PachinkoRewardPinModel[] pins, PachinkoRewardModel[] wonRewards,
                                 PachinkoGameMode gameMode, string boardType, double totalCoinsReward, string gameId, int additionalJackpotBalls,
                                 int[] bucketsDiffIndexes = null, PachinkoRewardPinModel[] pinsDiff = null, bool hasDiff = false)
        {
            Balls = balls;
            Buckets = buckets;
            RewardPins = pins;
            WonRewards = wonRewards;
            GameMode = gameMode;
            BoardType = boardType;
            TotalCoinsReward = totalCoinsReward;
            GameId = gameId;
            // The last-drop lists start empty rather than null, so LastDropRewards can concatenate
            // them before any drop.
            LastDropBucketRewards = new PachinkoRewardModel[] {};
            LastDropPinRewards = new PachinkoRewardModel[] {};

            HasDiff = hasDiff;
            BucketsDiffIndexes = bucketsDiffIndexes;
            PinsDiff = pinsDiff;
            AdditionalJackpotBalls = additionalJackpotBalls;
        }

        /// <summary>
        /// Bucket rewards come first, then pin rewards, in a new array built on every read.
        /// </summary>
        public PachinkoRewardModel[] LastDropRewards => LastDropBucketRewards.Concat(LastDropPinRewards).ToArray();

        /// <summary>
        /// Finds the bucket by its BucketIndex, not by array position. Without withBase, or for a
        /// bucket not in BucketsDiffIndexes, it returns that bucket's own Coins; otherwise it
        /// returns the smallest Coins of all buckets. Example: buckets 0, 1 and 2 hold 100, 50 and
        /// 300, and index 2 is in the diff list. Then withBase gives 50 and without it gives 300.
        /// </summary>
        public double GetBucketCoinsReward(int bucketIndex, bool withBase = false)
        {
            var bucket = Buckets.FirstOrDefault(b => b.BucketIndex == bucketIndex);
            if (bucket == null)
            {
                // -1 marks an index that has no bucket.
                return -1;
            }
            // When withBase is false, the || stops before BucketsDiffIndexes is read.
            if (!withBase || !BucketsDiffIndexes.Contains(bucketIndex))
            {
                return bucket.Coins;
            }

            return Buckets.Min(b => b.Coins);
        }

        /// <summary>
        /// Maps bucket index to that bucket's first reward. A bucket is kept only if that reward's
        /// sku id is neither -1 nor 0, it is not depleted, and no dropped ball has landed in the
        /// bucket.
        /// </summary>
        public Dictionary<int, PachinkoRewardModel> GetPossibleBucketsAdditionalSkus()
        {
            var additionalSkus = new Dictionary<int, PachinkoRewardModel>();
            foreach (var bucket in Buckets)
            {
                var additionalSku = bucket.AdditionalSku;
                // The Empty fallback has id -1 and is depleted, so buckets without rewards are
                // always skipped here.
                if (!additionalSku.SkuId.IsAdditionalSku() || additionalSku.Depleted)
                {
                    continue;
                }
                if (Balls.Any(b => b.Dropped && b.BucketIndex == bucket.BucketIndex))
                {
                    continue;
                }
                // Dictionary.Add throws on a repeated key, so bucket indexes must be unique.
                additionalSkus.Add(bucket.BucketIndex, additionalSku);
            }
            return additionalSkus;
        }

        /// <summary>
        /// With withBase, walks RewardPins in order and swaps each pin whose Id appears in PinsDiff
        /// for that diff entry, keeping the others. The result has the same length and order.
        /// Without withBase it returns the RewardPins array itself, not a copy.
        /// </summary>
        public PachinkoRewardPinModel[] GetRewardsPins(bool withBase)
        {
            if (withBase)
            {
                var rewardPinsWithBase = new List<PachinkoRewardPinModel>();
                foreach (var rewardPin in RewardPins)
                {
                    // If PinsDiff repeats an id, the first match wins.
                    var rewardPinDiff = PinsDiff.FirstOrDefault(pd => pd.Id == rewardPin.Id);
                    rewardPinsWithBase.Add(rewardPinDiff ?? rewardPin);
                }
                return rewardPinsWithBase.ToArray();
            }
            return RewardPins;
        }

        /// <summary>
        /// Regular mode on the classic board with no balls, so WasLastBallDropped is true and
        /// LastDroppedBall is null.
        /// </summary>
        public static readonly PachinkoGameModel Empty = new PachinkoGameModel(new PachinkoBallModel[] {}, new PachinkoBucketModel[] {}, new PachinkoRewardPinModel[] {},
            new PachinkoRewardModel[] {}, PachinkoGameMode.Regular, "pachinko-classic", 0, string.Empty, 0, null, null);
    }
}
