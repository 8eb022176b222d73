/*
 * Builds friend-list request URIs, each from an access token; GetFriendsUri also takes the ids of
 * the users to look up.
 */
namespace Odnoklassniki.Old.Url
{
    internal interface IFriendsUriResolver
    {
        string GetFriendsIdsUri(string accessToken);
        string GetFriendsUri(string accessToken, string[] uids);
        string GetInAppFriendsUri(string accessToken);
        string GetOnlineFriendsUri(string accessToken);
    }
}
