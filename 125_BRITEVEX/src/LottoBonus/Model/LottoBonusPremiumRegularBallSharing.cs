/*
 * Describes a share of a premium lotto regular-ball win for Facebook and for other social
 * channels, and reports the LottoBonusPremiumRegularShare event. Both formats carry the same URL
 * parameters: action "earn", the coin amount formatted with comma separators, and the user name.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.LottoBonus.Model
{
    public class LottoBonusPremiumRegularBallSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly string _userName;
        private readonly double _coins;

        public LottoBonusPremiumRegularBallSharing(double coins, string userName)
        {
            _coins = coins;
            _userName = userName;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParametrs = BuildUrlParameters();

            return new FacebookSharing("earn", "premium_lotto_bonus", "games.celebrate", "games.victory", urlParametrs);
        }

        public SocialSharing AsSocialSharing()
        {
            var urlParametrs = BuildUrlParameters();
            string title = string.Empty;
            string URL = string.Empty;

            // The social share gets an empty title and URL, so only the URL parameters carry
            // content.
            return new SocialSharing(title, URL, urlParametrs);
        }

        public SharingEvent SharingEvent
        {
            get { return SharingEvent.LottoBonusPremiumRegularShare; }
        }

        /// <summary>
        /// A new dictionary is built on each call, so the two share formats never hold the same
        /// instance.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
                {
                    { "action", "earn" },
                    { "amount", _coins.ToCommaSeparatedString() },
                    { "user_name", _userName }
                };
        }
    }
}
