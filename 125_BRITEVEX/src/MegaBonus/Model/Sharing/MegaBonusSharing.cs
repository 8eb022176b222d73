/*
 * Packages a mega bonus win for sharing. It builds the same amount, user name and coupon URL
 * parameters for a Facebook share and for a social share, and the social share takes its title and
 * description from text resources. It matches the golden spin sharing except for those texts and
 * its SharingEvent. Set GiftCoupon before building either share, because the parameters are read
 * at that point.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;
using BRITEVEX.TextResources;

namespace BRITEVEX.MegaBonus.Model.Sharing
{
    public class MegaBonusSharing : ISharingWithGiftCoupon
    {
        private readonly double _bonusAmount;
        private readonly string _userName;
        private string _giftCoupon;

        public string EvidenceToken { get; }

        public string GiftCoupon
        {
            set { _giftCoupon = value; }
        }

        /// <summary>
        /// Takes the evidence token before the user name, the reverse of the golden spin
        /// constructor, so positional callers must keep this order.
        /// </summary>
        public MegaBonusSharing(double bonusAmount, string evidenceToken, string userName)
        {
            _bonusAmount = bonusAmount;
            _userName = userName;
            EvidenceToken = evidenceToken;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParameters = BuildUrlParameters();
            return new FacebookSharing("score", "mega_bonus", "games.celebrate", "games.victory", urlParameters);
        }
        
        public SocialSharing AsSocialSharing()
        {
            var subject = AppResources.Sharing_MegaBonus_MegaBonusSharingTitle;
            var message = AppResources.Sharing_MegaBonus_MegaBonusSharingDescription;
            var urlParameters = BuildUrlParameters();

            return new SocialSharing(subject, message, urlParameters);
        }

        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"amount", _bonusAmount.ToCommaSeparatedString()},
                {"user_name", _userName},
                {"coupon_token", _giftCoupon}
            };
        }

        public SharingEvent SharingEvent => SharingEvent.MegaBonus;
    }
}
