/*
 * Builds social messages, a title plus a body, for gift coupons by picking localized resource
 * strings by coupon type. Both public methods share the same title rule and differ only in the
 * body: gift-back text falls back to an empty string for unmatched kinds, while app-request text
 * throws. The constructor reads an optional media folder from dynamic config once and keeps the
 * derived image URL for the object's lifetime.
 */
using System;
using DynamicConfig;
using SF.Common.SocialNetwork;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.GiftCoupons
{
    public class GiftCouponSocialTextComposer : IGiftCouponSocialTextComposer
    {
        private string _imageUrl;

        public GiftCouponSocialTextComposer(IDynamicConfig dynamicConfig)
        {
            string mediaFolderPath;
            // _imageUrl is set only when the key exists and holds non-blank text, otherwise it
            // stays null; the folder and the fixed file name are joined with no separator, so the
            // folder value needs its own trailing slash.
            if (dynamicConfig.TryGet<string>("stage_data:media_folder_path", out mediaFolderPath) &&
                !string.IsNullOrWhiteSpace(mediaFolderPath))
            {
                string defaultFilePath = "haxe_only_path";
                _imageUrl = mediaFolderPath + defaultFilePath;
            }
        }

        public ISocialMessage ComposeGiftBackMessage(CouponType kind)
        {
            // The title is empty for every kind except CollectiblesCard, so VirtualGoods and
            // MysteryGift gift-back messages carry only body text.
            var message = new SocialMessage(ComposeMessageTitle(kind), ComposeGiftBackText(kind));

            return message;
        }

        public ISocialMessage ComposeAppRequestMessage(CouponType kind)
        {            
            var message = new SocialMessage(ComposeMessageTitle(kind), ComposeAppRequestText(kind));

            return message;
        }

        private string ComposeGiftBackText(CouponType kind)
        {
            switch (kind)
            {
                case CouponType.VirtualGoods:
                    return AppResources.GiftManager_text_ThankYouCoins;
                case CouponType.MysteryGift:
                    return AppResources.GiftManager_text_ThankYouMysteryGift;
                // CollectiblesCard and any other kind land here and get an empty body instead of
                // an exception, unlike ComposeAppRequestText.
                default:
                    return string.Empty;
            }
        }

        private string ComposeAppRequestText(CouponType kind)
        {
            switch (kind)
            {
                case CouponType.VirtualGoods:
                    return AppResources.GiftManager_text_FreeCoinsForYou;
                case CouponType.MysteryGift:
                    return AppResources.GiftManager_text_MysteryGift;
                case CouponType.CollectiblesCard:
                    return AppResources.GiftManager_text_Body_CollectiblesCard;
                // Kinds without a case throw here, so ComposeAppRequestMessage fails for them
                // before any SocialMessage is built.
                default:
                    throw new NotSupportedException();
            }
        }

        private string ComposeMessageTitle(CouponType kind)
        {
            if (kind.Equals(CouponType.CollectiblesCard))
            {
                return AppResources.GiftManager_text_Title_CollectiblesCard;
            }

            return string.Empty;
        }
    }
}
