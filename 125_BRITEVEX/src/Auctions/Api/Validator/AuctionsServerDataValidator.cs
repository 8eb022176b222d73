/*
 * Checks each auction server payload before it becomes a model, and returns a single bool per
 * payload. Each public Validate joins its checks with &&, so evaluation stops at the first failed
 * check. Several of them reuse the private reward, multiplier and step validators. The two
 * constants bound gameplay bidder counts and cap the bidder number in animation steps.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.UserBonuses.API.Model.Dto;
using EventBus.Events.Data;
using SF.Common.Dto;
using SF.Common.Model;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;

namespace BRITEVEX.Auctions.Api.Validator
{
    public class AuctionsServerDataValidator : IAuctionsServerDataValidator
    {
        /// <summary>
        /// Gameplay bidders must be between 5 and 20; animation steps use only the upper bound.
        /// </summary>
        private const int MinimumBiddersAmount = 5;
        private const int MaximumBiddersAmount = 20;

        public bool Validate(AuctionsInfoDto infoDto)
        {
            // Ready and Expired statuses skip the current item check; every other status needs a
            // valid item.
            return infoDto.CheckNotNull() 
                && (infoDto.status == AuctionsStatus.Ready || infoDto.status == AuctionsStatus.Expired || Validate(infoDto.current))
                && infoDto.collected.CheckIntNotLess(0)
                && infoDto.required.CheckIntNotLess(1)
                && infoDto.assetId.CheckStringContainsOnlyNumbers()
                && infoDto.configId.CheckStringNotEmpty()
                && infoDto.ttl.CheckLongNotLess(0)
                && infoDto.traderLevel.CheckIntNotLess(0);
        }

        public bool Validate(AuctionsItemDto itemDto)
        {
            // An item shaped like AuctionsItemModel.Empty fails here, because its id is empty and
            // its rarity is 0.
            return itemDto.CheckNotNull()
                && itemDto.id.CheckStringNotEmpty()
                && itemDto.rarity.CheckIntNotLess(1)
                && itemDto.extraMultiplier.CheckFloatNotLess(0f)
                && itemDto.assetId.CheckStringContainsOnlyNumbers();
        }

        public bool Validate(AuctionsItemCollectedDto collectedDto)
        {
            return collectedDto.CheckNotNull()
                   && Validate(collectedDto.item);
        }

        public bool Validate(AuctionsGameInfoDto gameInfoDto)
        {
            // && binds tighter than ||, so a null offer passes, while a present offer must pass
            // all four offer checks; for example, baseCoins 0 fails.
            return gameInfoDto.CheckNotNull() 
                && gameInfoDto.price.CheckDoubleNotLess(1)
                && gameInfoDto.flowId.CheckIntNotLess(1)
                && (gameInfoDto.offer == null
                    || gameInfoDto.offer.baseCoins.CheckDoubleNotLess(1) 
                    && gameInfoDto.offer.extraCoins.CheckDoubleNotLess(0) 
                    && gameInfoDto.offer.rewards.CheckArrayNotEmpty() 
                    && Validate(gameInfoDto.offer.rewards));
        }

        private bool Validate(AuctionsRewardDto[] rewards)
        {
            // A reward's multipliers may be null; when present, each must pass the multiplier
            // check. Every reward needs data.
            return rewards.All(r => r.data.CheckNotNull() && (r.multipliers == null || r.multipliers.All(Validate)));
        }

        private bool Validate(AuctionsRewardMultiplierDto multiplierDto)
        {
            // Values below 1 fail, so a multiplier can only keep a reward the same or raise it.
            return multiplierDto.CheckNotNull()
                   && multiplierDto.name.CheckStringNotEmpty()
                   && multiplierDto.value.CheckFloatNotLess(1f);
        }

        public bool Validate(AuctionsItemsDto itemsDto)
        {
            // An empty items array passes, because All over no elements is true.
            return itemsDto.CheckNotNull() 
                && itemsDto.items.CheckNotNull() 
                && itemsDto.items.All(Validate);
        }

        public bool Validate(AuctionsGamePlayDto gamePlayDto)
        {
            // Rewards are required here, whereas game info accepts a missing offer.
            return gamePlayDto.CheckNotNull()
                && gamePlayDto.bidders.CheckIntNotLess(MinimumBiddersAmount)
                && gamePlayDto.bidders.CheckIntNotMore(MaximumBiddersAmount)
                && gamePlayDto.initialBid.CheckDoubleNotLess(1)
                && gamePlayDto.auctionCoins.CheckDoubleNotLess(1)
                && gamePlayDto.extraCoins.CheckDoubleNotLess(0)
                && gamePlayDto.rewards.CheckArrayNotEmpty()
                && Validate(gamePlayDto.rewards);
        }

        public bool Validate(AuctionsAnimationConfigDto configDto)
        {
            // The highest bidPercent must be exactly 100, so no step goes above 100 and at least
            // one reaches it. Max runs only after the non-empty check, because it throws on an
            // empty sequence. Auctioneer and sound lists may be empty.
            return configDto.CheckNotNull()
                   && configDto.biddingAnimation.CheckArrayNotEmpty()
                   && configDto.biddingAnimation.All(Validate)
                   && configDto.biddingAnimation.Max(s => s.bidPercent) == 100
                   && configDto.auctioneerAnimation.CheckNotNull()
                   && configDto.auctioneerAnimation.All(ValidateAuctioneer)
                   && configDto.auctioneerSounds.CheckNotNull()
                   && configDto.auctioneerSounds.All(ValidateAuctioneer);
        }

        private bool Validate(AuctionsAnimationStepDto stepDto)
        {
            // A step with bidPercent 0 passes only when shouldAddSku is true.
            return stepDto.CheckNotNull()
                   && stepDto.duration.CheckIntNotLess(0)
                   && stepDto.bidderNumber.CheckIntNotLess(1)
                   && stepDto.bidderNumber.CheckIntNotMore(MaximumBiddersAmount)
                   && (stepDto.bidPercent.CheckIntNotLess(1) || stepDto.shouldAddSku);

        }

        private bool ValidateAuctioneer(AuctionsAnimationStepDto stepDto)
        {
            // Auctioneer and sound steps ignore the bidder and percent fields; only name and
            // duration are checked.
            return stepDto.CheckNotNull()
                   && stepDto.name.CheckNotNull()
                   && stepDto.duration.CheckIntNotLess(0);
        }
    }
}
