/*
 * Describes a share of a premium lotto super-ball win for Facebook and for other social channels,
 * and reports the LottoBonusPremiumSuperShare event. Both formats carry action "win", the coin
 * amount formatted with comma separators, and the user name as URL parameters.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.LottoBonus.Model
{
    public class LottoBonusPremiumSuperBallSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly string _userName;
        private readonly double _coins;

        public LottoBonusPremiumSuperBallSharing(double coins, string userName)
        {
            _coins = coins;
            _userName = userName;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParametrs = BuildUrlParameters();

            // This differs from the regular-ball share only in the "win" action and the event it
            // reports.
            return new FacebookSharing("win", "premium_lotto_bonus", "games.celebrate", "games.victory", urlParametrs);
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
            get { return SharingEvent.LottoBonusPremiumSuperShare; }
        }

        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
                {
                    { "action", "win" },
                    { "amount", _coins.ToCommaSeparatedString() },
                    { "user_name", _userName }
                };
        }
    }
}
