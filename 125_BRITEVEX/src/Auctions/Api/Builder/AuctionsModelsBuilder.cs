/*
 * Converts auction DTOs from the server into models. Each DTO is checked with the validator first,
 * and the matching Empty model is returned when a check fails. Nested offers, rewards, multipliers
 * and animation steps are mapped through private overloads. Items are validated one by one, so an
 * invalid item becomes an empty item inside its parent. The info model also turns the server's
 * relative ttl into an absolute UTC time using the date time service.
 */
using System.Linq;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Auctions.Api.Validator;
using SF.Common.Time;

namespace BRITEVEX.Auctions.Api.Builder
{
    public class AuctionsModelsBuilder : IAuctionsModelsBuilder
    {
        private readonly IAuctionsServerDataValidator _validator;
        private readonly IDateTimeService _dateTimeService;
        
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AuctionsModelsBuilder));

        public AuctionsModelsBuilder(IAuctionsServerDataValidator validator,IDateTimeService dateTimeService)
        {
            _validator = validator;
            _dateTimeService = dateTimeService;
        }

        public AuctionsInfoModel Build(AuctionsInfoDto infoDto)
        {
            // Validation runs before the status check, so an invalid DTO yields Empty even when
            // its status is Expired.
            if (!_validator.Validate(infoDto))
            {
                Log.Error("Received not valid AuctionsInfoDto. Return Empty model");
                return AuctionsInfoModel.Empty;
            }

            if (infoDto.status == AuctionsStatus.Expired)
            {
                Log.Error("Received expired AuctionsInfoDto. Return Expired model");
                return AuctionsInfoModel.Expired;
            }
            
            // Only the Active and CollectingError statuses carry a current item; any other status
            // leaves it Empty without reading infoDto.current.
            var currentItem =
                infoDto.status == AuctionsStatus.Active ||
                infoDto.status == AuctionsStatus.CollectingError ? Build(infoDto.current) : AuctionsItemModel.Empty;
            
            // The ttl is treated as milliseconds from now, so a ttl of 60000 gives an expiry one
            // minute after the current UTC time.
            return new AuctionsInfoModel(
                infoDto.configId,
                infoDto.status,
                currentItem,
                infoDto.offerAlternative,
                infoDto.canCompleteSet,
                _dateTimeService.UtcNow().AddMilliseconds(infoDto.ttl),
                infoDto.assetId,
                infoDto.required,
                infoDto.collected,
                infoDto.traderLevel,
                infoDto.boosted);
        }

        public AuctionsItemCollectedModel Build(AuctionsItemCollectedDto collectedDto)
        {
            if (!_validator.Validate(collectedDto))
            {
                Log.Error("Received not valid AuctionsItemCollectedDto. Return Empty model");
                return AuctionsItemCollectedModel.Empty;
            }

            // The item goes through the private item overload, which runs its own validation on
            // it.
            return new AuctionsItemCollectedModel(Build(collectedDto.item), collectedDto.offerBoostExtraMultiplier);
        }

        public AuctionsGameInfoModel Build(AuctionsGameInfoDto gameInfoDto)
        {
            if (!_validator.Validate(gameInfoDto))
            {
                Log.Error("Received not valid gameInfoDto. Return Empty model");
                return AuctionsGameInfoModel.Empty;
            }

            return new AuctionsGameInfoModel(
                gameInfoDto.flowId,
                gameInfoDto.price,
                Build(gameInfoDto.offer));
        }

        /// <summary>
        /// A null offer maps to AuctionsOfferModel.Empty, so the game info model is still built.
        /// </summary>
        private AuctionsOfferModel Build(AuctionsOfferDto offerDto)
        {                   
            if (offerDto == null)
            {
                return AuctionsOfferModel.Empty;
            }

            return new AuctionsOfferModel(
                offerDto.baseCoins,
                offerDto.extraCoins,
                Build(offerDto.rewards));
        }

        /// <summary>
        /// Maps the rewards one to one, in order, and passes each reward's data through as
        /// received.
        /// </summary>
        private AuctionsRewardModel[] Build(AuctionsRewardDto[] rewards)
        {
            return rewards.Select(r => new AuctionsRewardModel(
                r.skuId,
                r.data,
                Build(r.multipliers))).ToArray();
        }

        private AuctionsRewardMultiplierModel[] Build(AuctionsRewardMultiplierDto[] multipliers)
        {
            return multipliers.Select(m => new AuctionsRewardMultiplierModel(
                m.name,
                m.value)).ToArray();
        }

        public AuctionsItemsModel Build(AuctionsItemsDto collectedItemsDto)
        {
            if (!_validator.Validate(collectedItemsDto))
            {
                Log.Error("Received not valid AuctionsItemsDto. Return Empty model");
                return AuctionsItemsModel.Empty;
            }

            // Each item runs through the private item overload, so invalid items become
            // AuctionsItemModel.Empty while the list keeps its length.
            return new AuctionsItemsModel(collectedItemsDto.items.Select(Build).ToArray());
        }

        public AuctionsGamePlayModel Build(AuctionsGamePlayDto playDto)
        {
            if (!_validator.Validate(playDto))
            {
                Log.Error("Received not valid AuctionsGamePlayDto. Return Empty model");
                return AuctionsGamePlayModel.Empty;
            }

            return new AuctionsGamePlayModel(
                playDto.bidders,
                playDto.initialBid,
                playDto.auctionCoins,
                playDto.extraCoins,
                Build(playDto.rewards),
                playDto.winType);
        }

        /// <summary>
        /// All three arrays use the same step DTO type but read different fields. Bidder steps take
        /// the duration, bidder number, bid percent, and the sku and sound flags. Auctioneer
        /// animation steps take the name and duration. Sound steps add the stop flag.
        /// </summary>
        public AuctionsAnimationConfigModel Build(AuctionsAnimationConfigDto animationConfigDto)
        {
            if (!_validator.Validate(animationConfigDto))
            {
                Log.Error("Received not valid AuctionsAnimationConfigDto. Return Empty model");
                return AuctionsAnimationConfigModel.Empty;
            }

            return new AuctionsAnimationConfigModel(
                animationConfigDto.biddingAnimation.Select(Build).ToArray(),
                animationConfigDto.auctioneerAnimation.Select(BuildAuctioneerAnimations).ToArray(),
            animationConfigDto.auctioneerSounds.Select(BuildAuctioneerSounds).ToArray());
        }

        private AuctionsBiddersAnimationStepModel Build(AuctionsAnimationStepDto step)
        {
            return new AuctionsBiddersAnimationStepModel(
                step.duration,
                step.bidderNumber,
                step.bidPercent,
                step.shouldAddSku,
                step.hasSound);
        }
        
        /// <summary>
        /// This method has its own name, not Build, because C# cannot overload on return type alone
        /// and it shares its parameter type with the bidder step overload.
        /// </summary>
        private AuctionsAuctioneerAnimationStepModel BuildAuctioneerAnimations(AuctionsAnimationStepDto step)
        {
            return new AuctionsAuctioneerAnimationStepModel(
                step.name,
                step.duration);
        }
        
        private AuctionsAuctioneerSoundStepModel BuildAuctioneerSounds(AuctionsAnimationStepDto step)
        {
            return new AuctionsAuctioneerSoundStepModel(
                step.name,
                step.duration,
                step.needStop);
        }

        /// <summary>
        /// Every item path comes through here, so the validator checks each item even when its
        /// parent DTO was already validated.
        /// </summary>
        private AuctionsItemModel Build(AuctionsItemDto itemDto)
        {                   
            if (!_validator.Validate(itemDto))
            {
                Log.Error("Received not valid AuctionsItemDto. Return Empty model");
                return AuctionsItemModel.Empty;
            }

            return new AuctionsItemModel(
                itemDto.id,
                itemDto.assetId,
                itemDto.rarity,
                itemDto.extraMultiplier);
        }
    }
}
