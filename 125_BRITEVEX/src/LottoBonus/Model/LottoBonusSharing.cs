/*
 * Describes a regular lotto bonus share that carries a gift coupon and an evidence token, and
 * reports the LottoBonusRegularShare event. Both share formats use the amount with comma
 * separators, the user name and the coupon as URL parameters. The evidence token is fixed at
 * construction. The constructor takes the user name before the coins, the reverse of the premium
 * share classes.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.LottoBonus.Model
{
    public class LottoBonusSharing : ISharingWithGiftCoupon, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        /// <summary>
        /// Stays null until GiftCoupon is assigned. It must be set before either As method runs, or
        /// the coupon_token parameter is built with a null value.
        /// </summary>
        private string _giftCoupon;
        private readonly string _userName;
        private readonly double _coins;

        public LottoBonusSharing(string userName, double coins, string evidenceToken)
        {
            _userName = userName;
            _coins = coins;

            EvidenceToken = evidenceToken;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParametrs = BuildUrlParameters();

            return new FacebookSharing("earn", "lotto_bonus", "games.celebrate", "games.victory", urlParametrs);
        }

        public SocialSharing AsSocialSharing()
        {
            var urlParametrs = BuildUrlParameters();
            string title = string.Empty;
            string URL = string.Empty;

            return new SocialSharing(title, URL, urlParametrs);
        }

        public SharingEvent SharingEvent
        {
            get { return SharingEvent.LottoBonusRegularShare; } 
        }

        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
                {
                    { "amount", _coins.ToCommaSeparatedString() },
                    { "user_name", _userName },
                    { "coupon_token", _giftCoupon }
                };
        }

        public string EvidenceToken { get; private set; }

        /// <summary>
        /// Write-only, so the coupon can only be read back through the URL parameters.
        /// </summary>
        public string GiftCoupon
        {
            set
            {
                _giftCoupon = value;
            }
        }
    }
}
