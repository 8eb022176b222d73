/*
 * Packages a golden spin win for sharing. The amount, user name and gift coupon become the URL
 * parameters of both a Facebook share and a generic social share, and the social share has an
 * empty subject and message. GiftCoupon is write-only and must be set before calling either As
 * method, because BuildUrlParameters reads it at that moment.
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
    public class GoldenSpinSharing : ISharingWithGiftCoupon
    {
        private readonly double _bonusAmount;
        private readonly string _userName;
        private string _giftCoupon;

        public string EvidenceToken { get; }

        /// <summary>
        /// Write-only; until it is set, coupon_token is added with a null value.
        /// </summary>
        public string GiftCoupon
        {
            set { _giftCoupon = value; }
        }

        public GoldenSpinSharing(double bonusAmount, string userName, string evidenceToken)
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
            var subject = string.Empty;
            var message = string.Empty;
            var urlParameters = BuildUrlParameters();

            return new SocialSharing(subject, message, urlParameters);
        }

        /// <summary>
        /// Builds a new dictionary on each call, so each share gets the coupon current at that
        /// moment; the amount is comma-formatted.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"amount", _bonusAmount.ToCommaSeparatedString()},
                {"user_name", _userName},
                {"coupon_token", _giftCoupon}
            };
        }

        public SharingEvent SharingEvent => SharingEvent.GoldenSpin;
    }
}
