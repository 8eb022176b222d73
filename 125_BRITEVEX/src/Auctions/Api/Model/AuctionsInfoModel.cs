/*
 * Read-only snapshot of auction state: run id, status, current item, expiration, collection
 * progress, trader level and boost flag. Initial, Empty and Expired are sentinel instances.
 * IsValid tells them apart by reference, because the class does not overload equality.
 */
using System;
using BRITEVEX.Auctions.Api.Dto;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsInfoModel
    {
        public static readonly AuctionsInfoModel Initial = new AuctionsInfoModel(string.Empty, AuctionsStatus.Collecting, AuctionsItemModel.Empty, false, false, DateTime.MinValue, string.Empty, 0, 0, 0, false);
        /// <summary>
        /// Has the same values as Initial but is a separate instance, so Initial passes IsValid and
        /// Empty does not.
        /// </summary>
        public static readonly AuctionsInfoModel Empty = new AuctionsInfoModel(string.Empty, AuctionsStatus.Collecting, AuctionsItemModel.Empty, false, false, DateTime.MinValue, string.Empty, 0, 0, 0, false);
        /// <summary>
        /// Differs from the other sentinels only in its status; IsAuctionReady is false for it.
        /// </summary>
        public static readonly AuctionsInfoModel Expired = new AuctionsInfoModel(string.Empty, AuctionsStatus.Expired, AuctionsItemModel.Empty, false, false, DateTime.MinValue, string.Empty, 0, 0, 0, false);
        
        public readonly string AuctionRunId;
        public readonly AuctionsStatus Status;
        public readonly AuctionsItemModel CurrentItem;
        public readonly bool CanOfferAlternative;
        public readonly bool CanCompleteSet;
        /// <summary>
        /// The sentinels use DateTime.MinValue here.
        /// </summary>
        public readonly DateTime Expiration;
        public readonly string AssetId;
        public readonly int NeededItemsCount;
        public readonly int CollectedItemsCount;
        public readonly int TraderLevel;
        public readonly bool IsBoosted;

        public AuctionsInfoModel(string auctionRunId, AuctionsStatus status, AuctionsItemModel currentItem, bool canOfferAlternative,
            bool canCompleteSet, DateTime expiration, string assetId, int neededItemsCount, int collectedItemsCount, int traderLevel,
            bool isBoosted)
        {
            AuctionRunId = auctionRunId;
            Status = status;
            CurrentItem = currentItem;
            CanOfferAlternative = canOfferAlternative;
            CanCompleteSet = canCompleteSet;
            Expiration = expiration;
            AssetId = assetId;
            NeededItemsCount = neededItemsCount;
            CollectedItemsCount = collectedItemsCount;
            TraderLevel = traderLevel;
            IsBoosted = isBoosted;
        }

        public bool IsAuctionReady { get { return Status == AuctionsStatus.Ready; } }

        /// <summary>
        /// Rejects only the Empty and Expired instances themselves, so a separately built model
        /// with identical fields still counts as valid.
        /// </summary>
        public bool IsValid { get { return this != Empty && this != Expired; } }
    }
}
