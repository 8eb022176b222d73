// Stand-in for BRITEVEX.Sharing.API.Model.Facebook.FacebookSharing (the framework's sharing contract): an open-graph
// story (action and object, their Facebook types) and the parameters of the link back to the game.
using System.Collections.Generic;

namespace BRITEVEX.Sharing.API.Model.Facebook
{
    public class FacebookSharing
    {
        public FacebookSharing(string actionId, string objectId, string facebookActionType, string facebookObjectType, IDictionary<string, string> urlParameters)
        {
            ActionId = actionId;
            ObjectId = objectId;
            FacebookActionType = facebookActionType;
            FacebookObjectType = facebookObjectType;
            UrlParameters = urlParameters ?? new Dictionary<string, string>();
        }

        public string ActionId { get; }

        public string ObjectId { get; }

        public string FacebookActionType { get; }

        public string FacebookObjectType { get; }

        public IDictionary<string, string> UrlParameters { get; }
    }
}
