/*
 * Builds the share payload for a dice bonus win of a given amount, as either a Facebook share or a
 * generic social share. Both forms carry the same single URL parameter, the amount formatted with
 * comma separators, and the share reports no sharing event.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.StarDiceBonus.Model
{
    public class StarDiceBonusSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly double _amount;

        public StarDiceBonusSharing(double amount)
        {
            _amount = amount;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var parameters = BuildUrlParameters();
            
            return new FacebookSharing(
                "roll",
                "dice",
                "games.celebrate",
                "games.victory",
                parameters);
        }

        public SocialSharing AsSocialSharing()
        {
            var parameters = BuildUrlParameters();

            // Provider id and message are both left empty, so the parameters carry all the content
            // of the social share.
            var providerId = string.Empty;
            var message = string.Empty;

            return new SocialSharing(
                providerId,
                message,
                parameters);
        }

        /// <summary>
        /// Creates a new dictionary on every call, so the Facebook and social payloads never share
        /// one instance.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters() {
            return new Dictionary<string, string> {
                {"amount", _amount.ToCommaSeparatedString()}
            };
        }

        public SharingEvent SharingEvent => SharingEvent.None;
    }
}
