/*
 * Share payload for a completed set that supplies a Facebook share and a generic social share from
 * the same URL parameters. Those parameters are action "complete", the set id as text, the set
 * name and the preformatted reward text. The Facebook form adds fixed action and object ids plus
 * the games.celebrate action type and games.victory object type. The social form passes empty post
 * and message texts, and SharingEvent always reports COMPLETE_SET_WON.
 */
using System.Collections.Generic;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Sharing
{
    public class SetCompletionSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly int _setId;
        private readonly string _setName;
        private readonly string _setReward;

        public SetCompletionSharing(int setId, string setName, string setReward)
        {
            _setId = setId;
            _setName = setName;
            _setReward = setReward;
        }

        public FacebookSharing AsFacebookSharing()
        {
            var urlParameters = BuildUrlParameters();
            return new FacebookSharing(
                actionId: "complete",
                objectId: "set",
                facebookActionType: "games.celebrate",
                facebookObjectType: "games.victory",
                urlParameters: urlParameters
            );
        }

        public SocialSharing AsSocialSharing()
        {
            var urlParameters = BuildUrlParameters();
            var post = string.Empty;
            var message = string.Empty;
            return new SocialSharing(post, message, urlParameters);
        }

        public SharingEvent SharingEvent
        {
            get { return SharingEvent.COMPLETE_SET_WON; }
        }

        /// <summary>
        /// A new dictionary is built on each call, so the Facebook and social forms never share one
        /// mutable instance; name and reward are inserted as given, null included.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"action", "complete"},
                {"set_id", _setId.ToString()},
                {"set_name", _setName},
                {"set_reward", _setReward}
            };
        }
    }
}
