// Stand-in written from the program's callers: BRITEVEX.Sharing.API.Model.Facebook.FacebookSharing is used here but not held by this program.

namespace BRITEVEX.Sharing.API.Model.Facebook
{
    public partial class FacebookSharing
    {
        public FacebookSharing() { }
        public FacebookSharing(string actionId, string objectId, string facebookActionType, string facebookObjectType, global::System.Collections.Generic.Dictionary<string, string> urlParameters) { }
    }
}
