/*
 * Server payload shapes for auctions: status info, item lists, collected items, game info with an
 * optional offer, gameplay results, and rewards with named multipliers.
 * AuctionsServerDataValidator checks each shape before the read-only models such as
 * AuctionsInfoModel and AuctionsGamePlayModel are built from them.
 */
using SF.Common.Dto;
using SF.Common.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Auctions.Api.Dto
{
    public class AuctionsInfoDto : IDto
    {
        public string configId;

        public AuctionsStatus status;

        /// <summary>
        /// The validator only checks this item when the status is neither Ready nor Expired.
        /// </summary>
        public AuctionsItemDto current;

        public bool offerAlternative;

        public bool canCompleteSet;

        public long ttl;

        public string assetId;

        /// <summary>
        /// Validation requires at least 1 here, while collected, ttl and traderLevel only need to
        /// be at least 0.
        /// </summary>
        public int required;

        public bool boosted;

        public int collected;

        public int traderLevel;
    }

    public class AuctionsItemDto : IDto
    {
        public string id;

        public string assetId;

        public int rarity;

        public float extraMultiplier;
    }

    public class AuctionsGameInfoDto : IDto
    {
        public int flowId;

        public double price;

        /// <summary>
        /// May be null; the validator then skips every offer check.
        /// </summary>
        public AuctionsOfferDto offer;
    }

    public class AuctionsOfferDto : IDto
    {
        public double baseCoins;

        public double extraCoins;

        public AuctionsRewardDto[] rewards;
    }

    public class AuctionsGamePlayDto : IDto
    {
        public int bidders;

        public double initialBid;

        public double auctionCoins;

        public double extraCoins;

        public AuctionWinType winType;

        /// <summary>
        /// Must be non-empty, and each entry needs non-null data to pass validation.
        /// </summary>
        public AuctionsRewardDto[] rewards;
    }

    public class AuctionsRewardDto : IDto
    {
        public SkuId skuId;

        public UserBonusSkuDataDto data;

        public AuctionsRewardMultiplierDto[] multipliers;
    }

    public class AuctionsRewardMultiplierDto : IDto
    {
        public string name;

        public float value;
    }

    public class AuctionsItemsDto : IDto
    {
        public AuctionsItemDto[] items;
    }

    public class AuctionsItemCollectedDto : IDto
    {
        public AuctionsItemDto item;

        public float offerBoostExtraMultiplier;
    }
}
