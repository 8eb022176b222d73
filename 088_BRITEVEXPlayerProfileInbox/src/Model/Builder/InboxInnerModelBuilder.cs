/*
 * Maps each kind of inbox entry to its inner model type, filling in what those models need from
 * the session, social profile, avatar and game services. Coupons split into gift-card models and
 * sender-avatar models. User bonuses become dynamic-text, GameMania or plain bonus models, and the
 * remaining kinds are wrapped one-to-one. GetBonusMessage fills the placeholders of a dynamic-text
 * template.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using SF.Common.Model;
using BRITEVEX.Bonuses.API.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.DynamicTextInGifts;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.PlayerProfile.Inbox.API.Bonuses;
using BRITEVEX.PlayerProfile.Inbox.API.Tracking;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.Inbox;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.Segmentation.API.Experiment;
using BRITEVEX.Social.Avatar;
using BRITEVEX.Tournaments.API.Model;
using BRITEVEX.Tournaments.API.Model.Data;
using BRITEVEX.Trips.API.Models;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.UserBonuses.API.Service.Dto;
using BRITEVEX.XHunt.Api.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.Builder
{
    public class InboxInnerModelBuilder : IInboxInnerModelBuilder
    {
        private readonly ISocialUserAvatarProvider _socialUserAvatarProvider;
        private readonly IGameSession _gameSession;
        private readonly ISocialNetworkProfileProvider _profileProvider;
        private readonly IGamesProvider _gamesProvider;

        public InboxInnerModelBuilder(ISocialUserAvatarProvider socialUserAvatarProvider, IGameSession gameSession,
            ISocialNetworkProfileProvider profileProvider, IGamesProvider gamesProvider)
        {
            _socialUserAvatarProvider = socialUserAvatarProvider;
            _gameSession = gameSession;
            _profileProvider = profileProvider;
            _gamesProvider = gamesProvider;
        }

        public InboxInnerModelBase BuildCoupon(PlayerProfileCouponItemDto dto)
        {
            // Gift-card coupons get the plain coupon model; every other coupon gets the dynamic
            // model with the sender's avatar, looked up by senderSnId.
            if (dto.typeId.IsGiftCardType())
            {
                return new InboxCouponInnerModel(dto);
            }
            
            return new InboxDynamicCouponInnerModel(dto, _socialUserAvatarProvider.GetSocialUserAvatar(dto.senderSnId));
        }

        public InboxInnerModelBase BuildBonus(UserBonus bonus)
        {
            // The dynamic-text model is chosen only when the bonus carries DynamicTextInGiftsInfo
            // with a non-empty message template, image URL and sender name; if any is missing or
            // empty, the bonus falls back to the SKU-based choice below.
            var giftsInfo = bonus.GetBonusInfo<DynamicTextInGiftsInfo>();
            if (giftsInfo != null && !string.IsNullOrEmpty(giftsInfo.messageTemplate)
                && !string.IsNullOrEmpty(giftsInfo.imageUrl) && !string.IsNullOrEmpty(giftsInfo.senderName))
            {
                return new InboxDynamicBonusInnerModel(bonus, giftsInfo.imageUrl, giftsInfo.senderName,
                    GetBonusMessage(bonus, giftsInfo.messageTemplate));
            }
          
            // Only the first SKU unit decides the bonus kind; a bonus with no SKU units gets the
            // regular model.
            if (!bonus.SkuUnits.Any())
            {
                return new InboxBonusInnerModel(bonus);
            }

            // GameMania download bonuses get a model that also carries the game named by that
            // first SKU unit; any other SKU keeps the regular model.
            var skuId = bonus.SkuUnits[0].skuId;
            if (skuId == SkuId.GameManiaDownload)
            {
                return BuildGameManiaBonus(bonus);
            }
          
            return new InboxBonusInnerModel(bonus);
        }

        public InboxInnerModelBase BuildXHuntExpiredBonus(XHuntUserBonusInfo bonusInfo)
        {
            return new InboxXHuntInnerModel(bonusInfo.Bonus, bonusInfo.ImageUrl, bonusInfo.SkuText);
        }

        private InboxBonusInnerModel BuildGameManiaBonus(UserBonus bonus)
        {
            // The first SKU unit's skuData.machine is used as the game id; the caller has already
            // checked that at least one SKU unit exists.
            var skuData = bonus.SkuUnits[0].skuData;
            var gameListItem = _gamesProvider.GamesRepository.GetById(skuData.machine);
          
            return new InboxGameManiaBonusInnerModel(bonus, gameListItem);
        }

        public InboxInnerModelBase BuildMysteryBonus(MysteryGiftBonusModel mysteryBonus)
        {
            return new InboxMysteryGiftInnerModel(mysteryBonus);
        }

        public InboxInnerModelBase BuildPromoCode(PromoCodeModel model)
        {
            return new InboxPromoCodeInnerModel(model);
        }

        public InboxInnerModelBase BuildVideoAd(AdModel model)
        {
            return new InboxVideoAdInnerModel(model);
        }

        public InboxInnerModelBase BuildFriendsPermission()
        {
            return new InboxFriendsPermissionInnerModel();
        }

        /// <summary>
        /// Placeholders are replaced in a fixed order: {bonusValue} first, only when the bonus
        /// reports a value, then {userName} with the profile's first name, only when the login mode
        /// has a social profile. When either condition fails that placeholder stays in the text as
        /// written, e.g. a login without a social profile returns "Hi {userName}" unchanged.
        /// </summary>
        public string GetBonusMessage(UserBonus bonus, string messageTemplate)
        {

            double bonusValue;
            if (bonus.TryGetBonusValue(out bonusValue))
            {
                messageTemplate = messageTemplate.Replace("{bonusValue}", bonusValue.ToCommaSeparatedString());
            }

            if (_gameSession.LoginMode.HasSocialProfile)
            {
                return messageTemplate.Replace("{userName}", _profileProvider.FirstName);
            }

            return messageTemplate;
        }
    }
}
