/*
 * Card-pack reward fixed to the SlotoCards sku. It holds the package id, rareness, counts and card
 * type, and offers two checks: whether Count equals TotalCount and whether Rareness equals the
 * maximum of 5.
 */
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class SlotoCardsRewardModel : RewardModel {
        public readonly long PackageId;
        public readonly int Rareness;
        public readonly int Count;
        public readonly int TotalCount;
        public readonly SlotoCardType CardType;

        public SlotoCardsRewardModel(long packageId, int rareness, int count, int totalCount, SlotoCardType cardType)
            : base(AdventuresRewardSkuIdType.SlotoCards) {
            PackageId = packageId;
            Rareness = rareness;
            Count = count;
            TotalCount = totalCount;
            CardType = cardType;
        }

        public bool IsCountEqualsTotalCount {
            get {
                return Count == TotalCount;
            }
        }

        public bool IsMaxRareness {
            get {
                return Rareness == MaxRareness;
            }
        }

        /// <summary>
        /// Sentinel with -1 in every number, so IsCountEqualsTotalCount is true on it and
        /// IsMaxRareness is false.
        /// </summary>
        public readonly static SlotoCardsRewardModel Empty = new SlotoCardsRewardModel(-1, -1, -1, -1, default(SlotoCardType));
        public readonly static int MaxRareness = 5;
    }
}
